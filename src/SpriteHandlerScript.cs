/*
 * Loads sprites from Resources by joining a folder stored through setTexturePath with the sprite
 * name, logging construction and folder changes.
 */
using UnityEngine;

public class SpriteHandlerScript {

	private string currentFolder;
	public SpriteHandlerScript(){
		Debug.Log ("Sprite handler constructor");
	}
	
	public void setTexturePath(string currentFolder) {
		Debug.Log ("Sprite handler set current Folder");
		this.currentFolder = currentFolder;
	}
	
	public Sprite getSprite(string spriteName) {
		return Resources.Load<Sprite>(currentFolder + "/" + spriteName);
	}
}
