using System;
using BepInEx;
using Syvitec;
using R2API;
using RoR2;
using RoR2.Orbs;
using UnityEngine;
using UnityEngine.Networking;
using EntityStates;
using EntityStates.Treebot.Weapon;
using Random = UnityEngine.Random;
using RoR2.ContentManagement;



namespace Syvitec {
    internal class Tools {

        internal static string ConvertDecimalToPercent(float d) {
            // Multiplies by 100 with no rounding, so 0.25 gives "25%"; float error can show extra
            // digits, and ToString follows the current culture.
            string percent = (d * 100).ToString() + "%";
            return percent;
        }
    }

    internal class SyvitecFixGodDamnIt : BaseUnityPlugin {
    }
}
