/*
 * Serializable record identifying a promoted game by id, name, store identifiers and URL schemes.
 */
using UnityEngine;
using System;

[Serializable]
public class GameToPromote
{
    public string id;	public string name;	public long apple_id;	public string bundle_id;	public string cf_bundle_url_schemes;}
