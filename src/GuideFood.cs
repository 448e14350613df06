/*
 * Runs the food, water and hole parts of the tutorial as a guide module driven by GuideManager. On
 * RED_FOOD and EAT_WATER, Next creates a land prop with a circle physics body and ten pickups
 * around it. On SHOW_SPEED_BTN and HIDE_IN_HOLE it removes them, and at HIDE_IN_HOLE it also
 * places a hole. Update runs every frame: it feeds the player for each pickup the pet reaches,
 * hides the pet near the hole and prunes dead pickups. foodList holds live pickups and eatedList
 * the ones already eaten, so each pickup counts only once.
 */
using Physics;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuideFood : IGuideModule
{
	private uint W = 2;
	private uint H = 14;


	private Physics.CirclePhysBody redBody;
	private Physics.CirclePhysBody waterBody;

	private BaseActor land;
	private BaseActor waterLand;
	private BaseActor hole;
	
	private List<Food> foodList;
	private List<Food> eatedList;
	/// <summary>
	/// Set the first time the pet enters the hole, so GuideManager.Next runs once even though the
	/// pet stays in range over later frames.
	/// </summary>
	private bool isFinishHide;
	
	public GuideFood ()
	{
		foodList = new List<Food>();
		eatedList = new List<Food>();

	}
	
	public void Init ()
	{ 	

	}
	
	public void Update ()
	{

		Vector3 petPos = GuideManager.player.pet.transform.localPosition;

		if (GuideManager.Step == GuideStep.RED_FOOD) {
			foreach (Food f in foodList) {
				// A pickup within 0.7 units is eaten once: it is sent to the pet with MoveTo and
				// added to eatedList, so later frames skip it while it stays in foodList.
				if (Vector3.Distance (petPos, f.transform.localPosition) < 0.7f && !eatedList.Contains (f)) {
					GuideManager.player.EatFood();
					f.MoveTo(GuideManager.player.pet);

					eatedList.Add( f );
				}
			}


		}
		else if (GuideManager.Step == GuideStep.EAT_WATER) {
			try
			{
				foreach (Food f in foodList) {
					if (Vector3.Distance (petPos, f.transform.localPosition) < 0.7f && !eatedList.Contains (f)) {
						GuideManager.player.EatWater();
						f.MoveTo(GuideManager.player.pet);
						
						eatedList.Add( f );
					}
				}
			}catch( Exception ex)
			{
				
			}
		}
		else if (GuideManager.Step == GuideStep.HIDE_IN_HOLE || GuideManager.Step == GuideStep.FINISH_HID_IN_HOLE )
		{
			// Within 1.4 units of the hole the pet is hidden, and out of range it is shown again.
			// Only the first entry moves the guide one step forward.
			if (Vector3.Distance(petPos, hole.transform.localPosition ) < 1.4f)
			{
				GuideManager.player.pet.Invisible();
				if (! isFinishHide )
				{
					isFinishHide = true;
					GuideManager.Next();
				}
			}
			else
			{
				GuideManager.player.pet.Visible();
			}
		}
		else if( GuideManager.Step == GuideStep.ATTACK_ANIMAL)
		{
			// Once the attack step is reached, the hole is disposed and the pet is made visible.
			hole.Dispose();
			GuideManager.player.pet.Visible();
		}

		int len = foodList.Count;
		// Walks backward so that RemoveAt does not shift entries not yet visited. A removed pickup
		// stays in eatedList until that list is cleared.
		for (int i = len-1; i>=0; i--)
		{
			if (foodList[i].IsDispose || foodList[i].IsCache)
			{
				foodList.RemoveAt(i);
			}
			else
			{
				foodList[i].Update();
			}
		}

	}
	
	/// <summary>
	/// Disposes whichever land props exist and every live pickup, then empties both lists.
	/// </summary>
	public void Dispose ()
	{

		if ( land != null )
			land.Dispose();

		if ( waterLand != null )
			waterLand.Dispose();

		foreach (Food f in foodList) {
			f.Dispose();
		}

		foodList.Clear();
		eatedList.Clear();
	}
	
	/// <summary>
	/// GuideManager.Next calls this after moving its index, so each branch reacts to the step just
	/// entered.
	/// </summary>
	public void Next ()
	{
		if (GuideManager.Step == GuideStep.RED_FOOD)
		{
			Debug.Log("出现红色圆点");
			CreateFood();
		}
		else if (GuideManager.Step == GuideStep.SHOW_SPEED_BTN) {

			// Nulling land after disposing it lets a later Dispose skip the prop, because Dispose
			// checks for null.
			Physics.APEngine.RemoveBody( redBody );
			land.Dispose();
			land = null;

			foreach (Food f in foodList) {
				f.Dispose();
			}
			foodList.Clear();
			eatedList.Clear();

		}
		else if (GuideManager.Step == GuideStep.EAT_WATER) {
			Debug.Log( "引导喝水" );
			CreateWater();
		}
		else if (GuideManager.Step == GuideStep.HIDE_IN_HOLE) {

			Physics.APEngine.RemoveBody( waterBody );
			waterLand.Dispose();
			waterLand = null;

			foreach (Food f in foodList) {
				f.Dispose();
			}
			foodList.Clear();
			eatedList.Clear();

			CreateHole();
		}

	}

	/// <summary>
	/// The prop is placed at the pet's position plus GetNearPos, so it appears 3 units sideways
	/// from the pet, toward the inside of the stage.
	/// </summary>
	private void CreateFood()
	{
		land = new BaseActor();
		land.LoadModel(AssetPathUtil.GetModel("Static/0/52" ) );
		land.transform.SetParent(LayerManager.actorLayer, false);

		land.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f );
		Vector3 nearPos = GuideManager.player.pet.transform.localPosition;
		land.transform.localPosition = nearPos +  GuideManager.GetNearPos();

		land.Render.sortingLayerName = "Actor";
		land.Render.sortingOrder = LayerConfig.GetLandLayerOrder(52);

		redBody = new CirclePhysBody(land.transform.localPosition.x - 0.05f, land.transform.localPosition.y + 0.09f, 1.5f, true, 1, 0.3f, 0);
		Physics.APEngine.AddBody(redBody);

		int row = 10;
		
		for (int i = 0; i < row; i++)
		{
			
			Food f = new Food();
			f.modelid = 11;
			f.transform.SetParent(LayerManager.actorLayer);
			foodList.Add(f);
			f.Set(Food.EatType.Can);
			
			//图片
			GameObject go = ResourceManager.GetResource(AssetPathUtil.GetModel("Food/" + 11)) as GameObject;
			Sprite sp = go.GetComponent<SpriteRenderer>().sprite;
			f.Render.sprite = sp;
			
			// Range(0, 360) takes int arguments, so angles are whole degrees from 0 to 359. Each
			// pickup sits 1.7 units from the prop centre; for example, 90 turns (1.7, 0, 0) into
			// roughly (0, 1.7, 0), directly above.
			float rotation = UnityEngine.Random.Range(0, 360);
			Vector3 v1 = new Vector3(1, 0, 0);
			Vector3 dr = Quaternion.Euler(new Vector3(0, 0, rotation)) * (v1 * 1.7f);
			f.transform.localPosition = land.transform.localPosition + dr;


		}


	}

	/// <summary>
	/// Same steps as CreateFood, but with prop 53, pickups of model 16 and waterBody. Update feeds
	/// these to the player as water during EAT_WATER.
	/// </summary>
	private void CreateWater()
	{
		waterLand = new BaseActor();
		waterLand.LoadModel(AssetPathUtil.GetModel("Static/0/53" ) );
		waterLand.transform.SetParent(LayerManager.actorLayer, false);
		
		waterLand.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f );
		Vector3 nearPos = GuideManager.player.pet.transform.localPosition;
		waterLand.transform.localPosition = nearPos +  GuideManager.GetNearPos();
		
		waterLand.Render.sortingLayerName = "Actor";
		waterLand.Render.sortingOrder = LayerConfig.GetLandLayerOrder(53);
		
		waterBody = new CirclePhysBody(waterLand.transform.localPosition.x - 0.05f, waterLand.transform.localPosition.y + 0.09f, 1.5f, true, 1, 0.3f, 0);
		Physics.APEngine.AddBody(waterBody);
		
		int row = 10;
		
		for (int i = 0; i < row; i++)
		{
			
			Food f = new Food();
			f.modelid = 16;
			f.transform.SetParent(LayerManager.actorLayer);
			foodList.Add(f);
			f.Set(Food.EatType.Can);
			
			//图片
			GameObject go = ResourceManager.GetResource(AssetPathUtil.GetModel("Food/" + 16)) as GameObject;
			Sprite sp = go.GetComponent<SpriteRenderer>().sprite;
			f.Render.sprite = sp;
			
			float rotation = UnityEngine.Random.Range(0, 360);
			Vector3 v1 = new Vector3(1, 0, 0);
			Vector3 dr = Quaternion.Euler(new Vector3(0, 0, rotation)) * (v1 * 1.7f);
			f.transform.localPosition = waterLand.transform.localPosition + dr;
			
			
		}
		
		
	}

	/// <summary>
	/// The hole gets no physics body; Update only measures the pet's distance to it.
	/// </summary>
	private void CreateHole()
	{
		hole = new BaseActor();
		hole.LoadModel(AssetPathUtil.GetModel("Static/0/6" ) );
		hole.transform.SetParent(LayerManager.actorLayer, false);
		
		Vector3 nearPos = GuideManager.player.pet.transform.localPosition;
		hole.transform.localPosition = nearPos +  GuideManager.GetNearPos();
		
	}

}
