/*
 * Shows a loading message while Start sizes the orthographic camera to one world unit per 100
 * pixels and requests the title scene.
 */
using UnityEngine;

[System.Serializable]
public class LaunchTitleScene : MonoBehaviour
{
    public GUISkin customSkin;
	
    public virtual void OnGUI()
    {
        GUI.skin = customSkin;
        customSkin.button.fontSize = Screen.width / 18;
        customSkin.label.fontSize = Screen.width / 18;
        customSkin.box.fontSize = Screen.width / 18;
        
        // The area starts 30% down and is a full screen tall, so on a 600-pixel screen the centred
        // box sits near y = 480.
        GUILayout.BeginArea(new Rect(0,(Screen.height * 0.3f),Screen.width,Screen.height));     
        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Box("Loading, please wait...");
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();
        GUILayout.EndArea();
    }
    
	public virtual void Start()
	{
        float pixelRatio = 0.01f;//assuming size of original perspect camera
        Camera mainCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
        mainCamera.orthographicSize = (Screen.height / 2f) * pixelRatio;
		Application.LoadLevel("TitleScene");
	}

    public virtual void Update()
    {
        
    }
}
