/*
 * Serializable record of a game: its id, name, URL schemes and array of promotional assets.
 */
using UnityEngine;
using System;


namespace FenvaZo
{
    [Serializable]
    public class GameModel
    {
        public string id;
        public string name;
        public string cf_bundle_url_schemes;
        public AssetModel[] promote_assets;
    }
}
