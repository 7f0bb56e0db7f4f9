using UnityEngine;

public class aspect : MonoBehaviour {
	private GUITexture myGUITexture;
	
	void Awake() {//getting the Texture component in the very beginning
		myGUITexture = gameObject.GetComponent("GUITexture") as GUITexture;
	}
	
	void Start () {
		
		//calculating aspect ratio of the texture
		int texHeight = guiTexture.texture.height;
		int texWidth = guiTexture.texture.width;
		int scrHeight = Screen.height;
		int scrWidth = Screen.width;		
		float scrAspect = (float)scrWidth / scrHeight;
		float texAspect = (float)texWidth / texHeight;
		
		//calculating target fit rectangle width and height
		int targetHeight;
		int targetWidth;
		
		// A screen wider than the texture fits to height, otherwise to width. E.g. a 1280x720
		// screen with a 4:3 texture gives 960x720.
		if (texAspect <= scrAspect) {
			targetHeight = scrHeight;
			targetWidth = (int)(scrHeight * texAspect);
		}
		else {
			targetWidth = scrWidth;
			targetHeight = (int)(targetWidth / texAspect);
		}
		
		//showing texture with appropriate size
		float targetX = scrWidth / 2 - targetWidth / 2;
		// The fitted rect is lowered 140 px and made 150 px taller.
		myGUITexture.pixelInset = new Rect(targetX, scrHeight - targetHeight-140, targetWidth, targetHeight+150);
	}
}
