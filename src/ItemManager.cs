/*
 * Spawns pickup items above the play area on a fixed 20-second timer while the simulation is
 * playing. Start schedules the repeating Generate call and splits the generation object's renderer
 * bounds into a left and a right strip, each a third of its width. Each Generate call picks an
 * item prefab, one of the two strips and a whole-number x inside it, then instantiates the item
 * tipped 90 degrees about its own x axis.
 */
using UnityEngine;

[System.Serializable]
public class ItemManager : MonoBehaviour{

	private int ITEM_CLOCK =0; 	
	private int ITEM_SHOT=1; 	
	private int ITEM_FREEZ =2; 	
	private int ITEM_BOMB =3;
	
	public GameObject	itemGenerationAreaTop;
	public GameObject[]	items;
	
	private float		topAreaTopY;
	private float		topAreaBottomY;
	private float		topAreaLeftX;
	private float		topAreaRightX;
	
	private RectOffset			zoneL;
	private RectOffset			zoneR;
	private int					itemShotPercentLimit;
	
	private int rate;
	
	/// <summary>
	/// The first Generate call comes 20 seconds after this line runs, so the zones built below are
	/// always set before they are read.
	/// </summary>
	public virtual void Start() {
		rate = 20;
		InvokeRepeating("Generate",rate,rate);

		var marginTOP_DOWN = 3;
		// Example: bounds x from -9 to 9 gives range 18, so zoneL spans x -6 to -3 and zoneR spans
		// x 3 to 9 after the int casts.
		var range = itemGenerationAreaTop.renderer.bounds.max.x - itemGenerationAreaTop.renderer.bounds.min.x;
		zoneL		= new RectOffset();
		zoneR		= new RectOffset();
		zoneL.top	= (int)itemGenerationAreaTop.renderer.bounds.min.y;	
		zoneL.left	= (int)(itemGenerationAreaTop.renderer.bounds.min.x + marginTOP_DOWN);
		zoneL.bottom= (int)itemGenerationAreaTop.renderer.bounds.max.y;
		zoneL.right = (int)(itemGenerationAreaTop.renderer.bounds.min.x + (range/3));
		
		zoneR.top	= (int)itemGenerationAreaTop.renderer.bounds.min.y;
		zoneR.left	= (int)(itemGenerationAreaTop.renderer.bounds.min.x + marginTOP_DOWN);
		zoneR.left	= (int)(itemGenerationAreaTop.renderer.bounds.max.x -(range/3));
		zoneR.right	= (int)itemGenerationAreaTop.renderer.bounds.max.x;
	}
	
	public virtual void Generate(){
		
		if (Simulator.IsPlaying()){
			// Random.Range with ints excludes the upper bound, so any index of items can be drawn;
			// items needs at least one element.
			var item		= items[Random.Range(0, items.Length)];
			// Below 10 on Simulator.timer the random pick is replaced by index 0 every time.
			if (Simulator.timer < 10) item = items [ITEM_CLOCK];
			
			var areaNumber	= Random.Range(0, 2);
			RectOffset randomArea = (areaNumber == 0) ? zoneL : zoneR;
			// The int overload of Random.Range gives whole x values with right excluded, e.g. -6,
			// -5 or -4 for the zoneL above; y comes from zoneL.top, which equals zoneR.top.
			var pos			= new Vector3(Random.Range(randomArea.left, randomArea.right), zoneL.top, 0);
		
			item = Instantiate(item, pos, Quaternion.identity) as GameObject;
			item.transform.Rotate(Vector3.right * 90, Space.Self);
		}
	}
	
	public void Main() {}
}
