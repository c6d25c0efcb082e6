/*
 * Holds one card slot: an image index string and a word flag.
 */
using UnityEngine;

[System.Serializable]
public class Location
{
	public bool isWord;
	public string img;
	
	public Location(string locString, bool wordBool)
	{
		img = locString;
		isWord = wordBool;
	}
}
