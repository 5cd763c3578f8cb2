/*
 * Plays a looping animation from textures loaded from Resources: init loads every frame, shows the
 * first and records the start time that Update needs, then Update picks the texture for the time
 * elapsed since init.
 */
using UnityEngine;

public class GuiAnimSprite : Gui {
	
	protected Texture2D[] mFrames;
	protected float mFrameDuration;
	protected float mStartTimeFrames;
	
	public GuiAnimSprite init(Vector3 _position, string[] _texturePaths, float _frameDuration, Rect _textureSize){
		base.init("animSprite_"+Time.time, _position);
		mFrames = new Texture2D[_texturePaths.Length];
		for(int i = 0; i < _texturePaths.Length; i++)
			mFrames[i] = Resources.Load(_texturePaths[i]) as Texture2D;
		mFrameDuration = _frameDuration;
		mStartTimeFrames = Time.time;
		mTexturePath = _texturePaths[0];
		mTextureSize = _textureSize;
		mToTextureSize = _textureSize;
		mTexture.texture = mFrames[0];
		mTexture.pixelInset = mTextureSize;
		return this;
	}
	
	// Each frame stays _frameDuration seconds, then the next one shows; after the last the first
	// comes back.
	public void Update(){
		// Example: 0.1 s frames, 4 frames, 0.65 s elapsed gives 6, modulo 4, frame 2.
		int frame = (int)((Time.time - mStartTimeFrames) / mFrameDuration) % mFrames.Length;
		mTexture.texture = mFrames[frame];
	}
	
}
