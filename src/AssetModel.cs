/*
 * Serializable record of one promotional asset: its id, file locations, store links, format and
 * game.
 */
using UnityEngine;
using System;


[Serializable]
public class AssetModel
{
    public int id;
    public string file_path;
    public string file_url;
    public string store_ios_url;
    public string store_android_url;
    public string cp_format;
    public GameToPromote game;
}
