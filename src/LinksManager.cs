/*
 * Keeps an endless column of falling links by recycling them. Start stacks the active links on the
 * first link's x at steps of linkHeight and parks the reserve links frozen at limboY. Each Update,
 * any active link below y -10 swaps places with reserve slot 0, which is placed one linkHeight
 * above the current top link and becomes the new top. linksOnGame and linksOnReserve both need at
 * least one element.
 */
using UnityEngine;

[System.Serializable]
public class LinksManager : MonoBehaviour {
	
	public Link[]	linksOnGame;
	public Link[]	linksOnReserve;
	private float	limboY;
	private float linkHeight;
	
	public Link topLink;
	
	public LinksManager() {
		// Parked reserve links sit at this y, well above anything the column reaches.
		limboY = 12000;
		linkHeight = 3.11f;//valor bem aproximado
	}
	
	public virtual void Start() {
		int i;
		float positionLinkX;
		float posY;
		Vector3 position;
		for(i=0; i<linksOnGame.Length; i++) {
			if (i>0) {
				positionLinkX	= linksOnGame[0].transform.position.x;
				position		= linksOnGame [i].transform.position;
				position.x			= positionLinkX;
				linksOnGame[i].transform.position	= position;
			}
			// Stacks from y 0 upward: with linkHeight 3.11, links 0 to 3 sit at 0, 3.11, 6.22 and
			// 9.33.
			posY			= linkHeight * i;
			position			= linksOnGame[i].transform.position;
			position.y			= posY;
			linksOnGame[i].transform.position		= position;
			linksOnGame[i].allowMovement			= true;
		}
		// The last link in the array starts highest, so new links are stacked on top of it.
		topLink = linksOnGame[linksOnGame.Length - 1];
		
		for (i=0; i<linksOnReserve.Length;i++) {
			if (i>0) {
				positionLinkX	= linksOnGame[0].transform.position.x;
				position		= linksOnReserve [i].transform.position;
				position.x		= positionLinkX;
				linksOnReserve[i].transform.position = position;
			}
			posY			= limboY;
			position		= linksOnReserve[i].transform.position;
			position.y		= posY;
			linksOnReserve[i].transform.position = position;
			linksOnReserve[i].allowMovement = false;
		}
	}
	
	public virtual void Update() {
		if (Simulator.IsPlaying()) {
				for (var i=0; i<linksOnGame.Length; i++) {
					if (linksOnGame[i].transform.position.y < -10) {
						var sacrificedLink	= linksOnGame[i];
						// Slot 0 is always used; the link that fell is put back into slot 0, so
						// the same two links keep trading places.
						var substituteLink	= 0;
						
						//subs
						linksOnGame[i] = linksOnReserve[substituteLink];
						linksOnReserve[substituteLink] = sacrificedLink;
						
						//setting sacrificed link
						var sPos	= linksOnReserve[substituteLink].transform.position;
						sPos.y		= limboY;
						linksOnReserve[substituteLink].transform.position	= sPos;
						linksOnReserve[substituteLink].allowMovement	= false;
						
						//setting subs link, finally
						var position	= linksOnGame[i].transform.position;
						// Example: top link at 8.0 gives the substitute y 11.11, keeping the
						// column gapless.
						position.y		= topLink.transform.position.y + linkHeight;
						linksOnGame[i].transform.position	= position;
						linksOnGame[i].allowMovement		= true;
						
						// Updating topLink here lets a second link that falls in the same frame
						// stack above this one.
						topLink = linksOnGame[i];
					}
				}
		}
	}
	
	public void Main() {}
}
