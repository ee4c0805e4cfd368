/*
 * Names three cached data kinds: Mesh, File and Image, numbered 0–2.
 */
using UnityEngine;
using System.IO;

[System.Serializable]
public enum MegaCacheData
{
		Mesh = 0,
		File = 1,
		Image = 2
}
