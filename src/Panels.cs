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
	/// Shows _panels one after the other at once, in place of the rest of the list. The current
	/// panel first removes its widgets by its own Finish, which may hand over on its own.
	/// </summary>
	public void showPanel(params string[] _panels){
		while(mPanels.Count > mPanelIndex + 1) mPanels.RemoveAt(mPanels.Count - 1);
		if(mPanel) mPanel.SendMessage("Finish");
		mPanelIndex = mPanels.Count - 1;
		mPanels.AddRange(_panels);
		changePanel();
	}
}
