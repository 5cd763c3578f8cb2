using UnityEngine;

public class Background : Gui {
	
	public Background init(string _texturePath, float _depth){
		// The name uses Time.time so repeated backgrounds get distinct names, except when created
		// in the same frame.
		base.init("background_"+Time.time, new Vector3(0.5f, 0.5f, _depth));
		mdepth = _depth;
		mTexturePath = _texturePath;
		mTexture.texture = Resources.Load(mTexturePath) as Texture2D;
		// The texture is drawn larger than the screen, 1.2 times each dimension and centred, so
		// edges stay covered.
		mTexture.pixelInset = new Rect(-Screen.width/2*1.2f, -Screen.height/2*1.2f, Screen.width * 1.2f, Screen.height * 1.2f);
		return this;
	}
	
}
