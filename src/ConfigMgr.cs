using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using XXEngine;

namespace MiniGames.DDHole
{
    public static class ConfigMgr
    {
        /// <summary>
        /// The skin table from Config/SkinConfig, keyed by skin id, then by column.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> SkinConfig =
            JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(SResources.Load<TextAsset>("Config/SkinConfig").text);
    }
}
