using UnityEngine;
using System.Collections;

/// <summary>
/// Runs a level's panels one after the other, each being the component named in the list; a panel
/// hands over with changePanel, and while one holds the touch the game takes no moves.
/// </summary>
[System.Serializable]
public class Panels : MonoBehaviour {
	
	protected ArrayList mPanels = new ArrayList();
	protected int mPanelIndex = -1;
	protected Component mPanel;
	protected bool mLockTouchToPanel = false;
	
	public Panels init(string[] _panels){
		mPanels = new ArrayList(_panels);
		mPanelIndex = -1;
		changePanel();
		return this;
	}
	
	public void setLockTouchToPanel(bool _lockTouchToPanel){ mLockTouchToPanel = _lockTouchToPanel; }
	public bool getLockTouchToPanel(){ return mLockTouchToPanel; }
	
	public void changePanel(){
		if(mPanel) Destroy(mPanel);
		mPanel = null;
		mPanelIndex++;
		if(mPanelIndex < mPanels.Count)
			mPanel = gameObject.AddComponent(mPanels[mPanelIndex] as string);
		else
			mLockTouchToPanel = false;
	}
	
	/// <summary>
	/// Shows _panel at once in place of the current panel; no panel of the list comes after it.
	/// </summary>
	public void showPanel(string _panel){
		while(mPanels.Count > mPanelIndex + 1) mPanels.RemoveAt(mPanels.Count - 1);
		mPanelIndex = mPanels.Count - 1;
		mPanels.Add(_panel);
		changePanel();
	}
}
