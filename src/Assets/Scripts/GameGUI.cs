/*
 * An empty MonoBehaviour that only holds a GUI skin reference.
 */
using UnityEngine;

[System.Serializable]
public class GameGUI : MonoBehaviour
{
  public GUISkin customSkin;  
   
	public void Start () {
	}
	
	public void OnGUI() {
	}
	
  public void Main () {
  }
}
