/*
 * Chains iTween moves by oncomplete method names: down 2.2 units, right 2, then an endless
 * left-right loop.
 */
using UnityEngine;

public class SideMover : MonoBehaviour {
	[SerializeField]
	float speed;

	// Use this for initialization
	void Start () {
		iTween.MoveBy(gameObject, iTween.Hash("y",-2.2,"easeType", "easeInOutExpo","speed",5,"delay",0, "oncomplete", "moveDown"));
	}
	
  void moveDown()
	{
		iTween.MoveBy(gameObject, iTween.Hash("x",2,"easeType", "linear","speed",5,"delay",0, "oncomplete", "moveLeft"));
	}
 void moveLeft()
	{
		// Starting 2 right of the origin, -4 then +4 swings x between origin-2 and origin+2.
		iTween.MoveBy(gameObject, iTween.Hash("x",-4,"easeType", "linear","speed",3,"delay",0, "oncomplete", "moveRight"));
	}

	 void moveRight()
	{
		iTween.MoveBy(gameObject, iTween.Hash("x",4,"easeType", "linear","speed",3,"delay",0, "oncomplete", "moveLeft"));
	}
	
}
