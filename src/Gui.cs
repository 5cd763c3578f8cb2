/*
 * Builds one on-screen element from a GUITexture and a GUIText, each on its own GameObject, and
 * drives its size, position, colour, press feedback and timed animations through calls made each
 * frame. init must run first: it creates both GameObjects and sets every field, and the other
 * methods read them. Setters write both the stored value and the component, and most return the
 * element so calls can be chained. anim reads Time.time on each call, so it has to be called every
 * frame until it returns 1. checkClick reads mouse, keyboard or pad input through the
 * StandaloneControlsManager singleton, plays press and breathe feedback, and runs the click
 * callback.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Gui : MonoBehaviour
{
	protected string mName;
	protected GameObject mTextGameObject;
	protected GUIText mText;
	protected GameObject mTextureGameObject;
	protected GUITexture mTexture;
	/// <summary>
	/// Resting position of the texture object. The text object always sits at this plus
	/// Vector3.forward / 10, so its z is 0.1 higher and it draws over the texture.
	/// </summary>
	protected Vector3 mPosition;
	protected string mTextString;
	protected Color mTextColor;
	protected int mTextSize;
	protected Vector2 mPixelOffset;
	protected string mTexturePath;
	protected Rect mTextureSize;
	protected float mdepth;
	/// <summary>
	/// Targets set by translate, scale and toPixelOffset. The flags below say which of them the
	/// transform and moveFadeBoth animations apply, and anim clears those flags when an animation
	/// ends or is stopped.
	/// </summary>
	protected Vector3 mToPosition;
	protected Rect mToTextureSize;
	protected int mToTextSize;
	protected Vector2 mToPixelOffset;
	protected bool mTranslate;
	protected bool mScale;
	protected bool mPixelOffseted;
	/// <summary>
	/// Animation state kept between anim calls: the type is none when idle, the id is the last one
	/// started, and the start and finish times are Time.time values.
	/// </summary>
	protected typeAnimGui mTypeAnimGui;
	protected string mIdAnimGui;
	protected float mStartTimeAnimGui;
	protected float mFinishTimeAnimGui;
	protected float mDurationAnimGui;
	protected bool mLoopAnimGui;
	protected bool mStopAnimGui;
	/// <summary>
	/// Gates hitTest. show, hide and the endings of the show and hide animations set it.
	/// </summary>
	protected bool mTouchable;
	protected AudioSource mSound;
	/// <summary>
	/// Stops the click sound from restarting on every frame of a held press. pressResetSound clears
	/// it 0.1 s after the last pressDown.
	/// </summary>
	protected bool mSoundPlay;
	/// <summary>
	/// False while breathe grows the element and true while it shrinks it.
	/// </summary>
	protected bool breatheDirection;
	/// <summary>
	/// Receives the data list given to checkClick when a click or confirm button fires.
	/// </summary>
	protected ClickCallback buttonStartFunction;
	/// <summary>
	/// checkClick does nothing until setClikable sets this.
	/// </summary>
	protected bool buttonHasClickable;

	/// <summary>
	/// Starts the callback as an empty delegate, so firing it before setClikable does nothing.
	/// </summary>
	public Gui() {
		buttonStartFunction = delegate(ArrayList _data) {};
	}

	/// <summary>
	/// Both objects start at zero local scale. Press and breathe treat zero as the rest state and
	/// grow the scale up to at most 0.015. Sizes and offsets start at zero, so setScale is needed
	/// before a scale animation has a base to run from.
	/// </summary>
	public virtual Gui init(string _name, Vector3 _position) {
		mName = _name;
		mPosition = _position;
		mToPosition = _position;
		mTextureGameObject = new GameObject(mName + "_texture");
		mTextureGameObject.transform.localPosition = mPosition;
		mTextureGameObject.transform.localScale = Vector3.zero;
		// The legacy components are added by type name, and the result is cast back to its type.
		mTexture = mTextureGameObject.AddComponent("GUITexture") as GUITexture;
		mTextGameObject = new GameObject(mName + "_text");
		mTextGameObject.transform.localPosition = mPosition + Vector3.forward / 10;
		mTextGameObject.transform.localScale = Vector3.zero;
		mText = mTextGameObject.AddComponent("GUIText") as GUIText;
		mText.font = Resources.Load("Fonts/latolight") as Font;
		mText.anchor = TextAnchor.MiddleCenter;
		mText.alignment = TextAlignment.Center;
		mTypeAnimGui = typeAnimGui.none;
		mLoopAnimGui = false;
		mStopAnimGui = false;
		mTouchable = true;
		mTextureSize = new Rect(0, 0, 0, 0);
		mToTextureSize = new Rect(0, 0, 0, 0);
		mTextSize = 0;
		mToTextSize = 0;
		mPixelOffset = Vector2.zero;
		mToPixelOffset = Vector2.zero;
		mTranslate = false;
		mScale = false;
		mPixelOffseted = false;
		// The AudioSource lives on the texture object, so destroy removes it with that object.
		mSound = mTextureGameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		mSoundPlay = false;
		breatheDirection = false;
		buttonHasClickable = false;
		return this;
	}

	/// <summary>
	/// Any alpha other than 0 counts as shown, including alphas part way through a fade.
	/// </summary>
	public virtual bool getIsShow() {
		//utilizado apenas a textura, pois o pixelInset com texto é diferente (acompanha o tamanho do texto)
		return mTexture.color.a != 0;
	}

	public virtual Vector3 getPosition() {
		return mPosition;
	}

	/// <summary>
	/// Moves both objects at once and changes the base that later slide and transform animations
	/// start from. mToPosition is left as it is.
	/// </summary>
	public virtual Gui setPosition(Vector3 _position) {
		mPosition = _position;
		mTextureGameObject.transform.localPosition = mPosition;
		mTextGameObject.transform.localPosition = mPosition + Vector3.forward / 10;
		return this;
	}

	/// <summary>
	/// Sets the base sizes. Breathe and press compute the font size as a multiple of mTextSize, and
	/// transform interpolates from these values.
	/// </summary>
	public virtual Gui setScale(Rect _textureSize, int _textSize) {
		mTextSize = _textSize;
		mTextureSize = _textureSize;
		mText.fontSize = mTextSize;
		mTexture.pixelInset = mTextureSize;
		return this;
	}

	public virtual Gui setFont(string _font) {
		mText.font = Resources.Load(_font) as Font;
		return this;
	}

	/// <summary>
	/// The target is set to the same value, so the offset stays put until toPixelOffset chooses a
	/// new one.
	/// </summary>
	public virtual Gui setPixelOffset(Vector2 _pixelOffset) {
		mPixelOffset = _pixelOffset;
		mToPixelOffset = mPixelOffset;
		mText.pixelOffset = mPixelOffset;
		return this;
	}

	public virtual Gui setText(string _text) {
		mTextString = _text;
		mText.text = mTextString;
		return this;
	}

	public virtual Gui setColor(Color _textColor) {
		mTextColor = _textColor;
		mText.color = mTextColor;
		return this;
	}

	public virtual Gui setAnchor(TextAnchor _anchor) {
		mText.anchor = _anchor;
		return this;
	}

	public virtual Gui setAlignment(TextAlignment _alignment) {
		mText.alignment = _alignment;
		return this;
	}

	/// <summary>
	/// Also turns on checkClick for this element.
	/// </summary>
	public virtual Gui setClikable(ClickCallback _function) {
		buttonStartFunction = _function;
		buttonHasClickable = true;
		return this;
	}

	/// <summary>
	/// In this class, returns the element unchanged.
	/// </summary>
	public virtual Gui addGui(Gui _gui) {
		return this;
	}

	/// <summary>
	/// Puts both objects on the same layer, so any layer-based camera culling treats them together.
	/// </summary>
	public virtual Gui addToLayer(int _layer) {
		mTextureGameObject.layer = _layer;
		mTextGameObject.layer = _layer;
		return this;
	}

	/// <summary>
	/// Object.Destroy removes the two created objects at the end of the frame. The fields still
	/// point at them, so other methods should not be called afterwards.
	/// </summary>
	public virtual Gui destroy() {
		Object.Destroy(mTextureGameObject);
		Object.Destroy(mTextGameObject);
		return this;
	}

	/// <summary>
	/// Instant show: keeps each RGB value, sets alpha to 1 and allows hits.
	/// </summary>
	public virtual Gui show() {
		mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 1);
		mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 1);
		mTouchable = true;
		return this;
	}

	/// <summary>
	/// Instant hide: alpha goes to 0 and hitTest returns false.
	/// </summary>
	public virtual Gui hide() {
		mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 0);
		mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 0);
		mTouchable = false;
		return this;
	}

	/// <summary>
	/// Lets anim restart an animation with the same id once it has ended. anim clears this flag at
	/// the finish, so loop must be called again before each repeat.
	/// </summary>
	public virtual Gui loop() {
		mLoopAnimGui = true;
		return this;
	}

	/// <summary>
	/// While this flag is set, every anim call clears the animation state and returns 1 at once,
	/// until resetStopAnim.
	/// </summary>
	public virtual Gui stopAnim() {
		mStopAnimGui = true;
		return this;
	}
	
	public virtual Gui resetStopAnim() {
		mStopAnimGui = false;
		return this;
	}

	/// <summary>
	/// Takes a screen position in pixels, such as Input.mousePosition. A hit on either the texture
	/// or the text counts.
	/// </summary>
	public virtual bool hitTest(Vector3 _position) {
		return mTouchable && (mTexture.HitTest(_position) || mText.HitTest(_position));
	}

	/// <summary>
	/// Call once per frame. Scale moves by Time.deltaTime * 0.015 / _speed per frame, so each leg
	/// between 0 and 0.015 takes _speed seconds. With the 0.64 used by checkClick, a full grow and
	/// shrink takes about 1.28 s. The font follows scale: with mTextSize 20 at scale 0.0075, 20 *
	/// (1 + 0.07875) gives 21 after truncation.
	/// </summary>
	public virtual Gui breathe(float _speed) {
		if(breatheDirection) {
			mTextureGameObject.transform.localScale -= new Vector3(
                              Time.deltaTime * 0.015f / _speed,
                              Time.deltaTime * 0.015f / _speed,
                              Time.deltaTime * 0.015f / _speed);
                              mText.fontSize = (int)(mTextSize * (1 + mTextureGameObject.transform.localScale.x * 10.5f));
			// Clamps an undershoot back to rest, restores the base font size and turns the
			// direction around.
			if(mTextureGameObject.transform.localScale.x < 0) {
				mTextureGameObject.transform.localScale = Vector3.zero;
				mText.fontSize = mTextSize;
				breatheDirection = false;
			}
			mTextGameObject.transform.localScale = mTextureGameObject.transform.localScale;
		} else {
			mTextureGameObject.transform.localScale += new Vector3(
                              Time.deltaTime * 0.015f / _speed,
                              Time.deltaTime * 0.015f / _speed,
                              Time.deltaTime * 0.015f / _speed);
                              mText.fontSize = (int)(mTextSize * (1 + mTextureGameObject.transform.localScale.x * 10.5f));
			// Clamps at the 0.015 cap, sets the font to 1.175 times the base and turns toward
			// shrinking.
			if(mTextureGameObject.transform.localScale.x > 0.015f) {
				mTextureGameObject.transform.localScale = new Vector3(0.015f, 0.015f, 0.015f);
				mText.fontSize = (int)(mTextSize * 1.175f);
				breatheDirection = true;
			}
			mTextGameObject.transform.localScale = mTextureGameObject.transform.localScale;
		}
		// Each call pushes pressReset 0.1 s into the future. When breathe stops being called, as
		// when the element loses selection, the shrink back to rest begins.
		CancelInvoke("pressReset");
		Invoke("pressReset", 0.1f);

		return this;
	}

	/// <summary>
	/// Same as pressDown(true), which plays the click sound.
	/// </summary>
	public virtual Gui pressDown() {
		pressDown(true);
		return this;
	}
	
	/// <summary>
	/// Scale grows by 0.15 * Time.deltaTime per frame, so about 0.1 s of holding reaches the 0.015
	/// cap.
	/// </summary>
	public virtual Gui pressDown(bool _sound) {
		mTextureGameObject.transform.localScale += new Vector3(0.15f * Time.deltaTime, 0.15f * Time.deltaTime, 0.15f * Time.deltaTime);
                    mText.fontSize = (int)(mTextSize * (1 + mTextureGameObject.transform.localScale.x * 10.5f));
		if(mTextureGameObject.transform.localScale.x > 0.015f) {
			mTextureGameObject.transform.localScale = new Vector3(0.015f, 0.015f, 0.015f);
			mText.fontSize = (int)(mTextSize * 1.175f);
		}
		mTextGameObject.transform.localScale = mTextureGameObject.transform.localScale;
		// Cancels any shrink chain in progress and reschedules pressResetSound on every call, so
		// the reset starts 0.1 s after the last frame the press was seen.
		CancelInvoke("pressResetSound");
		CancelInvoke("pressReset");
		Invoke("pressResetSound", 0.1f);
		// Plays once per press. The volume is the manager's sound setting divided by 100, so 50
		// gives 0.5, and a setting of 0 or less stays silent. The clip is loaded from Resources
		// each time it plays.
		if(!mSoundPlay) {
			if(_sound && MusicManager.DefaultMusicManager().getActivateSound() > 0) {
				mSound.clip = Resources.Load("Sounds/Sound_Click") as AudioClip; 
				mSound.volume = MusicManager.DefaultMusicManager().getActivateSound() / 100f;
				mSound.Play();
				mSoundPlay = true;
			}
		}
		return this;
	}

	/// <summary>
	/// Shrinks at the same rate pressDown grows. The font factor here is 1 + scale * 10.
	/// </summary>
	public virtual Gui pressUp() {
		mTextureGameObject.transform.localScale -= new Vector3(0.15f * Time.deltaTime, 0.15f * Time.deltaTime, 0.15f * Time.deltaTime);
                    mText.fontSize = (int)(mTextSize * (1 + mTextureGameObject.transform.localScale.x * 10));
		// Clamping at zero restores the base font size and ends the pressReset chain.
		if(mTextureGameObject.transform.localScale.x < 0) {
			mTextureGameObject.transform.localScale = Vector3.zero;
			mText.fontSize = mTextSize;
		}
		mTextGameObject.transform.localScale = mTextureGameObject.transform.localScale;
		return this;
	}

	/// <summary>
	/// Starts shrinking, then allows the click sound to play again on the next press.
	/// </summary>
	public virtual Gui pressResetSound() {
		pressReset();
		mSoundPlay = false;
		return this;
	}

	/// <summary>
	/// Reschedules itself every 0.05 s while the scale is above zero. Each step removes 0.15 *
	/// Time.deltaTime: at 60 fps that is 0.0025, so shrinking from 0.015 takes 6 steps, about 0.3
	/// s.
	/// </summary>
	public virtual Gui pressReset() {
		if(mTextureGameObject.transform.localScale.x > 0) {
			pressUp();
			Invoke("pressReset", 0.05f);
		}
		return this;
	}

	/// <summary>
	/// Only records the target and sets the flag. Nothing moves until anim runs a transform or
	/// moveFadeBoth animation.
	/// </summary>
	public virtual Gui translate(Vector3 _toPosition) {
		mToPosition = _toPosition;
		mTranslate = true;
		return this;
	}

	/// <summary>
	/// Used only by the transform animation, which interpolates from the sizes given to setScale.
	/// </summary>
	public virtual Gui scale(Rect _toTextureSize, int _toTextSize) {
		mToTextureSize = _toTextureSize;
		mToTextSize = _toTextSize;
		mScale = true;
		return this;
	}

	/// <summary>
	/// Used only by the transform animation.
	/// </summary>
	public virtual Gui toPixelOffset(Vector2 _pixelOffset) {
		mToPixelOffset = _pixelOffset;
		mPixelOffseted = true;
		return this;
	}

	/// <summary>
	/// Returns 0 while an animation runs and 1 when it finishes, is declined or is stopped. An
	/// animation starts only when anim is idle and either the id differs from the last one started
	/// or loop is set. Calling it every frame with one id therefore plays that animation once, then
	/// keeps returning 1. While an animation runs, the type and duration passed in are ignored.
	/// </summary>
	public virtual int anim(string _id, typeAnimGui _typeAnimGui, float _durationAnimGui) {
		if(mStopAnimGui) {
			mLoopAnimGui = false;
			mTranslate = false;
			mScale = false;
			mPixelOffseted = false;
			mTypeAnimGui = typeAnimGui.none;
			return 1;
		}
		// The same id without loop means this animation already ran, so state is cleared and
		// nothing replays.
		if(mTypeAnimGui == typeAnimGui.none) {
			if(mIdAnimGui != _id || mLoopAnimGui) {
				mTypeAnimGui = _typeAnimGui;
				mIdAnimGui = _id;
				mStartTimeAnimGui = Time.time;
				mDurationAnimGui = _durationAnimGui;
				mFinishTimeAnimGui = mStartTimeAnimGui + mDurationAnimGui;
			} else {
				mLoopAnimGui = false;
				mTranslate = false;
				mScale = false;
				mPixelOffseted = false;
				mTypeAnimGui = typeAnimGui.none;
				return 1;
			}
		}
		// linearProgress runs straight from 0 to 1: with a duration of 0.5 s and 0.25 s elapsed
		// it is 0.5. It is not clamped, so it passes 1 on the frame that overshoots the finish
		// time, and a zero duration divides by zero.
		float linearProgress = (Time.time - mStartTimeAnimGui) / mDurationAnimGui;
		// backProgress uses the back curve, which can leave the 0..1 range before settling, so
		// slides and transforms briefly overshoot their target.
		float backProgress = AnimationGui.backBoth(Time.time - mStartTimeAnimGui, 0, 1, mDurationAnimGui);
		// Same time inputs as backProgress but on the ease curve. Only moveFadeBoth uses it.
		float easeProgress = AnimationGui.easeBoth(Time.time - mStartTimeAnimGui, 0, 1, mDurationAnimGui);
		// Only delays; nothing on screen changes.
		if(mTypeAnimGui == typeAnimGui.wait) {
			if(mFinishTimeAnimGui <= Time.time) mTypeAnimGui = typeAnimGui.none;
		} else if(mTypeAnimGui == typeAnimGui.show) {
			if(mFinishTimeAnimGui <= Time.time) {
				mTypeAnimGui = typeAnimGui.none;
				mTouchable = true;
				mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 1);
				mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 1);
			}
		} else if(mTypeAnimGui == typeAnimGui.hide) {
			if(mFinishTimeAnimGui <= Time.time) {
				mTypeAnimGui = typeAnimGui.none;
				mTouchable = false;
				mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 0);
				mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 0);
			}
		} else if(mTypeAnimGui == typeAnimGui.fadeShow) {
			mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, linearProgress);
			mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, linearProgress);
			if(mFinishTimeAnimGui <= Time.time) {
				mTypeAnimGui = typeAnimGui.none;
				mTouchable = true;
				mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 1);
				mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 1);
			}
		} else if(mTypeAnimGui == typeAnimGui.fadeHide) {
			mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 1 - linearProgress);
			mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 1 - linearProgress);
			if(mFinishTimeAnimGui <= Time.time) {
				mTypeAnimGui = typeAnimGui.none;
				mTouchable = false;
				mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 0);
				mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 0);
			}
		} else if(mTypeAnimGui == typeAnimGui.fadeBlink) {
			// Alpha follows a sine shifted by a quarter turn and raised by 0.5, so it runs from
			// -0.5 through 1.5 over one period. With linearProgress = 0.5 it is sin(1.57) + 0.5,
			// about 1.5. Unity clamps the colour, so the element looks fully hidden or fully shown
			// for part of each blink.
			float blinkAlpha = Mathf.Sin(linearProgress * 6.28f -1.57f) + 0.5f;
			mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, blinkAlpha);
			mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, blinkAlpha);
			mTouchable = true;
			// At the end both alphas are set to 0, and mTouchable keeps the true set above.
			if(mFinishTimeAnimGui <= Time.time) {
				mTypeAnimGui = typeAnimGui.none;
				mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 0);
				mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 0);
			}
		} else if(mTypeAnimGui == typeAnimGui.slideVerticalShow) {
			// Alpha follows the back curve as well, so it can briefly leave 0..1 while the element
			// settles.
			mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, backProgress);
			mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, backProgress);
			// The element starts 0.1 screen units above its place and drops into it as backProgress
			// goes from 0 to 1. The text keeps its forward/10 depth offset so it stays in front of
			// the texture.
			mTextureGameObject.transform.localPosition = mPosition + new Vector3(0, (1 - backProgress) / 10, 0);
			mTextGameObject.transform.localPosition = mPosition + Vector3.forward / 10 + new Vector3(0, (1 - backProgress) / 10, 0);
			if(mFinishTimeAnimGui <= Time.time) {
				mTypeAnimGui = typeAnimGui.none;
				mTouchable = true;
				mTextureGameObject.transform.localPosition = mPosition;
				mTextGameObject.transform.localPosition = mPosition + Vector3.forward / 10;
				mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 1);
				mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 1);
			}
		} else if(mTypeAnimGui == typeAnimGui.slideVerticalHide) {
			mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 1 - backProgress);
			mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 1 - backProgress);
			mTextureGameObject.transform.localPosition = mPosition + new Vector3(0, backProgress / 10, 0);
			mTextGameObject.transform.localPosition = mPosition + new Vector3(0, backProgress / 10, 0) + Vector3.forward / 10;
			if(mFinishTimeAnimGui <= Time.time) {
				mTypeAnimGui = typeAnimGui.none;
				mTouchable = false;
				mTextureGameObject.transform.localPosition = mPosition;
				mTextGameObject.transform.localPosition = mPosition + Vector3.forward / 10;
				mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 0);
				mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 0);
			}
		} else if(mTypeAnimGui == typeAnimGui.slideHorizontalShow) {
			mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, backProgress);
			mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, backProgress);
			mTextureGameObject.transform.localPosition = mPosition + new Vector3((1 - backProgress) / 10, 0, 0);
			mTextGameObject.transform.localPosition = mPosition + new Vector3((1 - backProgress) / 10, 0, 0) + Vector3.forward / 10;
			if(mFinishTimeAnimGui <= Time.time) {
				mTypeAnimGui = typeAnimGui.none;
				mTouchable = true;
				mTextureGameObject.transform.localPosition = mPosition;
				mTextGameObject.transform.localPosition = mPosition + Vector3.forward / 10;
				mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 1);
				mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 1);
			}
		} else if(mTypeAnimGui == typeAnimGui.slideHorizontalHide) {
			mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 1 - backProgress);
			mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 1 - backProgress);
			mTextureGameObject.transform.localPosition = mPosition + new Vector3(backProgress / 10, 0, 0);
			mTextGameObject.transform.localPosition = mPosition + new Vector3(backProgress / 10, 0, 0) + Vector3.forward / 10;
			if(mFinishTimeAnimGui <= Time.time) {
				mTypeAnimGui = typeAnimGui.none;
				mTouchable = false;
				mTextureGameObject.transform.localPosition = mPosition;
				mTextGameObject.transform.localPosition = mPosition + Vector3.forward / 10;
				mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 0);
				mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 0);
			}
		} else if(mTypeAnimGui == typeAnimGui.slideInvertVerticalShow) {
			mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, backProgress);
			mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, backProgress);
			mTextureGameObject.transform.localPosition = mPosition + new Vector3(0, (backProgress - 1) / 10, 0);
			mTextGameObject.transform.localPosition = mPosition + new Vector3(0, (backProgress - 1) / 10, 0) + Vector3.forward / 10;
			if(mFinishTimeAnimGui <= Time.time) {
				mTypeAnimGui = typeAnimGui.none;
				mTouchable = true;
				mTextureGameObject.transform.localPosition = mPosition;
				mTextGameObject.transform.localPosition = mPosition + Vector3.forward / 10;
				mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 1);
				mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 1);
			}
		} else if(mTypeAnimGui == typeAnimGui.slideInvertVerticalHide) {
			mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 1 - backProgress);
			mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 1 - backProgress);
			mTextureGameObject.transform.localPosition = mPosition + new Vector3(0, -backProgress / 10, 0);
			mTextGameObject.transform.localPosition = mPosition + new Vector3(0, -backProgress / 10, 0) + Vector3.forward / 10;
			if(mFinishTimeAnimGui <= Time.time) {
				mTypeAnimGui = typeAnimGui.none;
				mTouchable = false;
				mTextureGameObject.transform.localPosition = mPosition;
				mTextGameObject.transform.localPosition = mPosition + Vector3.forward / 10;
				mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 0);
				mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 0);
			}
		} else if(mTypeAnimGui == typeAnimGui.slideInvertHorizontalShow) {
			mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, backProgress);
			mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, backProgress);
			mTextureGameObject.transform.localPosition = mPosition + new Vector3((backProgress - 1) / 10, 0, 0);
			mTextGameObject.transform.localPosition = mPosition + new Vector3((backProgress - 1) / 10, 0, 0) + Vector3.forward / 10;
			if(mFinishTimeAnimGui <= Time.time) {
				mTypeAnimGui = typeAnimGui.none;
				mTouchable = true;
				mTextureGameObject.transform.localPosition = mPosition;
				mTextGameObject.transform.localPosition = mPosition + Vector3.forward / 10;
				mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 1);
				mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 1);
			}
		} else if(mTypeAnimGui == typeAnimGui.slideInvertHorizontalHide) {
			mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 1 - backProgress);
			mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 1 - backProgress);
			mTextureGameObject.transform.localPosition = mPosition + new Vector3(-backProgress / 10, 0, 0);
			mTextGameObject.transform.localPosition = mPosition + new Vector3(-backProgress / 10, 0, 0) + Vector3.forward / 10;
			if(mFinishTimeAnimGui <= Time.time) {
				mTypeAnimGui = typeAnimGui.none;
				mTouchable = false;
				mTextureGameObject.transform.localPosition = mPosition;
				mTextGameObject.transform.localPosition = mPosition + Vector3.forward / 10;
				mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, 0);
				mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, 0);
			}
		} else if(mTypeAnimGui == typeAnimGui.transform) {
			if(mTranslate) {
				mTextureGameObject.transform.localPosition = mPosition + (mToPosition - mPosition) * backProgress;
				mTextGameObject.transform.localPosition = mPosition + (mToPosition - mPosition) * backProgress + Vector3.forward / 10;
			}
			if(mScale) {
				mText.fontSize = (int)(mTextSize + (mToTextSize - mTextSize) * backProgress);
				mTexture.pixelInset = new Rect(
					mTextureSize.xMin + (mToTextureSize.xMin - mTextureSize.xMin) * backProgress,
					mTextureSize.yMin + (mToTextureSize.yMin - mTextureSize.yMin) * backProgress,
					mTextureSize.width + (mToTextureSize.width - mTextureSize.width) * backProgress,
					mTextureSize.height + (mToTextureSize.height - mTextureSize.height) * backProgress
				);
			}
			if(mPixelOffseted) mText.pixelOffset = mPixelOffset + (mToPixelOffset - mPixelOffset) * backProgress;
			if(mFinishTimeAnimGui <= Time.time) {
				// The targets become the new bases, so the next transform starts where this one
				// ended.
				mTypeAnimGui = typeAnimGui.none;
				if(mTranslate) {
					mPosition = mToPosition;
					mTextureGameObject.transform.localPosition = mPosition;
					mTextGameObject.transform.localPosition = mPosition + Vector3.forward / 10;
				}
				if(mScale) {
					mTextSize = mToTextSize;
					mTextureSize = mToTextureSize;
					mText.fontSize = mTextSize;
					mTexture.pixelInset = mTextureSize;
				}
				if(mPixelOffseted) {
					mPixelOffset = mToPixelOffset;
					mText.pixelOffset = mPixelOffset;
				}
			}
		} else if(mTypeAnimGui == typeAnimGui.moveFadeBoth) {
			// sin(linearProgress*pi)*2 rises from 0 to 2 at mid-animation and back, so alpha is
			// clamped at full for the middle half of the move and fades only at both ends.
			float fadeAlpha = Mathf.Sin(linearProgress * 3.14f) * 2;
			mTexture.color = new Color(mTexture.color.r, mTexture.color.g, mTexture.color.b, fadeAlpha);
			mText.color = new Color(mText.color.r, mText.color.g, mText.color.b, fadeAlpha);
			if(mTranslate) {
				mTextureGameObject.transform.localPosition = mPosition + (mToPosition - mPosition) * easeProgress;
				mTextGameObject.transform.localPosition = mPosition + (mToPosition - mPosition) * easeProgress + Vector3.forward / 10;
			}
			if(mFinishTimeAnimGui <= Time.time) {
				mTypeAnimGui = typeAnimGui.none;
				if(mTranslate) {
					mPosition = mToPosition;
					mTextureGameObject.transform.localPosition = mPosition;
					mTextGameObject.transform.localPosition = mPosition + Vector3.forward / 10;
				}
			}
		}
		// The common ending clears loop and all target flags. loop, translate, scale and
		// toPixelOffset must be called again before any repeat.
		if(mFinishTimeAnimGui <= Time.time) {
			mLoopAnimGui = false;
			mTranslate = false;
			mScale = false;
			mPixelOffseted = false;
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Passes an empty list to the callback.
	/// </summary>
	public virtual void checkClick() {
		checkClick(new ArrayList());
	}

	/// <summary>
	/// Call once per frame. In mouse mode, hovering presses the element and selects it, and a
	/// left-button release over it fires the callback. The selected element breathes, and keyboard
	/// arrows move the selection through the manager. In pad modes only the selected element
	/// reacts: a stick or D-pad value past 0.25 moves the selection, and A or Cross fires on
	/// release. The selection moves on each frame an axis stays past its threshold.
	/// </summary>
	public virtual void checkClick(ArrayList _data) {
		if(buttonHasClickable) {
			if(StandaloneControlsManager.DefaultStandaloneControlsManager().getControlsUsed() == standaloneControlsType.Mouse) {
				if(hitTest(Input.mousePosition)) {
					pressDown();
					StandaloneControlsManager.DefaultStandaloneControlsManager().setButtonSelectedPad(this);
                    				if(Input.GetMouseButtonUp(0)) buttonStartFunction(_data);
				}
				// The selection is shared among elements, so breathe and the callback go through
				// the manager's selected button, which is this element inside the check.
				if(this == StandaloneControlsManager.DefaultStandaloneControlsManager().getButtonSelectedPad()) {
					StandaloneControlsManager.DefaultStandaloneControlsManager().getButtonSelectedPad().breathe(0.64f);
					if(Input.GetAxis("Keyboard Arrow Y") < 0 || Input.GetAxis("Keyboard Arrow X") > 0) StandaloneControlsManager.DefaultStandaloneControlsManager().downButtonSelectedPad();
					else if(Input.GetAxis("Keyboard Arrow Y") > 0 || Input.GetAxis("Keyboard Arrow X") < 0) StandaloneControlsManager.DefaultStandaloneControlsManager().upButtonSelectedPad();
					// Enter fires on release, like the button-up checks, so a held key fires once.
					if(Input.GetKeyUp(KeyCode.Return)) StandaloneControlsManager.DefaultStandaloneControlsManager().getButtonSelectedPad().buttonStartFunction(_data);
				}
			} else if(StandaloneControlsManager.DefaultStandaloneControlsManager().getControlsUsed() == standaloneControlsType.Xbox360Pad) {
				if(this == StandaloneControlsManager.DefaultStandaloneControlsManager().getButtonSelectedPad()) {
					StandaloneControlsManager.DefaultStandaloneControlsManager().getButtonSelectedPad().breathe(0.64f);
					if(Input.GetAxis("360Pad Left Analog Y") > 0.25f || Input.GetAxis("Linux 360Pad Left D-Pad Y") < -0.25f || Input.GetAxis("360Pad Left Analog X") > 0.25f || Input.GetAxis("Linux 360Pad Left D-Pad X") > 0.25f) StandaloneControlsManager.DefaultStandaloneControlsManager().downButtonSelectedPad();
					else if(Input.GetAxis("360Pad Left Analog Y") < -0.25f || Input.GetAxis("Linux 360Pad Left D-Pad Y") > 0.25f || Input.GetAxis("360Pad Left Analog X") < -0.25f || Input.GetAxis("Linux 360Pad Left D-Pad X") < -0.25f) StandaloneControlsManager.DefaultStandaloneControlsManager().upButtonSelectedPad();
                    				if(Input.GetButtonUp("360Pad A")) StandaloneControlsManager.DefaultStandaloneControlsManager().getButtonSelectedPad().buttonStartFunction(_data);
				}
			} else if(StandaloneControlsManager.DefaultStandaloneControlsManager().getControlsUsed() == standaloneControlsType.Ps3Pad) {
				if(this == StandaloneControlsManager.DefaultStandaloneControlsManager().getButtonSelectedPad()) {
					StandaloneControlsManager.DefaultStandaloneControlsManager().getButtonSelectedPad().breathe(0.64f);
					if(Input.GetAxis("PS3Pad Left Analog Y") > 0.25f || Input.GetAxis("PS3Pad Left D-Pad Y") < -0.25f || Input.GetAxis("PS3Pad Left Analog X") > 0.25f || Input.GetAxis("PS3Pad Left D-Pad X") < -0.25f) StandaloneControlsManager.DefaultStandaloneControlsManager().downButtonSelectedPad();
					else if(Input.GetAxis("PS3Pad Left Analog Y") < -0.25f || Input.GetAxis("PS3Pad Left D-Pad Y") > 0.25f || Input.GetAxis("PS3Pad Left Analog X") < -0.25f || Input.GetAxis("PS3Pad Left D-Pad X") > 0.25f) StandaloneControlsManager.DefaultStandaloneControlsManager().upButtonSelectedPad();
                    				if(Input.GetButtonUp("PS3Pad Cross")) StandaloneControlsManager.DefaultStandaloneControlsManager().getButtonSelectedPad().buttonStartFunction(_data);
				}
			}
		}
	}
}
