using UnityEngine;

/// <summary>
/// Refreshes the coin label only when the coin count changes, so the label text is not rebuilt
/// every frame.
/// </summary>
[System.Serializable]
public class Points : MonoBehaviour {

	public UILabel label;
	/// <summary>
	/// Starting at -1 makes the first Update write the label even when there are zero coins.
	/// </summary>
	public int points=-1;
	
	// Use this for initialization
	public virtual void Start () {
		label=GetComponent(typeof(UILabel)) as UILabel;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if(points!=Locks.coins){
			points=Locks.coins;
			label.text="Coins: "+points;
		}
		
	}
	
	public virtual void Main(){}
}
