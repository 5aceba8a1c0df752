/*
 * Loads sprites from Resources under a folder set earlier through setTexturePath.
 */
using UnityEngine;

public class SpriteHandler {

	private string currentFolder;
	
	public void setTexturePath(string currentFolder) {
		this.currentFolder = currentFolder;
	}
	
	public Sprite getSprite(string spriteName) {
		return Resources.Load<Sprite>(currentFolder + "/" + spriteName);
	}
}
