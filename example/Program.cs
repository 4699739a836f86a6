/*
 * Builds a small scene in code and drives it as the engine would. The scene holds a camera, an
 * environment manager, a player with a target and a pivoted arm, a grid zone, a decoration, a
 * sound object and a game-over panel. Each object gets Awake then OnEnable in list order, then all
 * get Start, then Update runs frame by frame until the player is hooked. The grid, decoration,
 * sound extension and panel wiring are then exercised and printed.
 */
using System;
using UnityEngine;

// Plays the engine's part: builds one small scene in code, delivers Awake, OnEnable, Start and Update, and prints what each job did.
class Program {
	static void Main(){
		// Orthographic size 5 and aspect 1.5 give a view 10 units high and 15 wide.
		Camera camera=new GameObject().AddComponent<Camera>();
		camera.orthographicSize=5;
		camera.aspect=1.5f;
		EnvironmentManager environment=new GameObject().AddComponent<EnvironmentManager>();
		environment.mainCamera=camera;
		environment.CurrentMenu=Menu.InGame;

		GameObject target=new GameObject();
		target.transform.localPosition=new Vector3(0,3,0);
		GameObject player=new GameObject();
		PlayerController playerController=player.AddComponent<PlayerController>();
		playerController.Target=target;
		GameObject pivot=new GameObject();
		pivot.transform.parent=player.transform;
		GameObject arm=new GameObject();
		arm.transform.parent=pivot.transform;
		// The arm sits 0.5 above its pivot and starts at zero height, so it is invisible until
		// Update grows it.
		arm.transform.localPosition=new Vector3(0,0.5f,0);
		arm.transform.localScale=new Vector3(1,0,1);
		arm.AddComponent<SpriteRenderer>().sprite=BlankSprite(0.25f,0.25f);
		ArmController armController=arm.AddComponent<ArmController>();

		CentralMovement zone=new GameObject().AddComponent<CentralMovement>();
		// These bounds set the grid size; CentralMovementTests expects -2..2 by -1..1 to give 11 x
		// 6 cells.
		zone.left=-2;
		zone.right=2;
		zone.down=-2;
		zone.up=2;

		GameObject decorationParent=new GameObject();
		GameObject decoration=new GameObject();
		decoration.transform.parent=decorationParent.transform;
		decoration.AddComponent<SpriteRenderer>().sprite=BlankSprite(2,4);
		DecourBehaviour decour=decoration.AddComponent<DecourBehaviour>();
		// In DecourBehaviourTests a ratio of 1 always shows the decoration and 0 hides it.
		decour.occuranceRatio=1;
		decour.hAlign=DecourBehaviour.CameraHorizontalAlign.Right;

		GameObject sound=new GameObject();
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundManager>();

		DeathPannelContainer panel=new GameObject().AddComponent<DeathPannelContainer>();
		panel.scoreMesh=panel.gameObject.AddComponent<TextMesh>();
		// One renderer serves all four buttons, so the panel has something to hold without four
		// objects.
		panel.closeButton=panel.watchReplayButton=panel.watchvidsButton=panel.shareButton=new GameObject().AddComponent<SpriteRenderer>();
		panel.myCamera=camera;
		CustomEveryPlaySettings theme=new GameObject().AddComponent<CustomEveryPlaySettings>();
		theme.themeSpecificSettings=new EveryplaySettings();

		// Order matters: the environment precedes later objects, so its Awake sets
		// EnvironmentManager.instance before theirs run, and the player's Awake comes before the
		// arm's.
		GameObject[] scene={camera.gameObject,environment.gameObject,target,player,pivot,arm,zone.gameObject,decorationParent,decoration,sound,panel.gameObject,theme.gameObject};
		foreach(GameObject gameObject in scene){
			gameObject.SendMessage("Awake");
			gameObject.SendMessage("OnEnable");
		}
		// Start runs only after every object has had Awake.
		foreach(GameObject gameObject in scene){
			gameObject.SendMessage("Start");
		}

		// The tests show a non-facing arm stays still.
		armController.amFacingTarget=true;
		Time.deltaTime=0.1f;
		// With the tests' numbers the arm gains 2 in scale a frame and hooks at 10, in frame 5;
		// the 100 cap stops the loop if it never hooks.
		for(int frame=1;frame<=100 && !playerController.IsHooked;frame++){
			foreach(GameObject gameObject in scene){
				gameObject.SendMessage("Update");
			}
			Console.WriteLine("arm frame "+frame+": scale "+arm.transform.localScale+(playerController.IsHooked?", hooked":""));
		}
		// The tests expect Reset to zero the height and clear amFacingTarget.
		armController.Reset();
		Console.WriteLine("arm after Reset: scale "+arm.transform.localScale);

		Console.WriteLine("grid: "+zone.N+" x "+zone.M+" cells");
		Vector3 position=new Vector3(0.5f,0.9f,0);
		Pair cell=zone.GetPairFromV3(position);
		Console.WriteLine("position "+position+" is in cell ("+cell.x+", "+cell.y+"), which starts at "+zone.GetCoords(cell));
		GameObject box=new GameObject();
		zone.SetPosition(position.x,position.y,box);
		// Arguments are the new cell first, then the old one, so the old cell is freed and the
		// next column filled.
		zone.UpdatePosition(cell.x+1,cell.y,cell.x,cell.y,box);
		Console.WriteLine("box moved one cell right, taken:"+TakenCells(zone));
		zone.SetPosition(-2,-2,new GameObject());
		Console.WriteLine("rock placed at (-2, -2), taken:"+TakenCells(zone));
		// A null object clears the cell instead of taking it.
		zone.SetPosition(-2,-2,null);
		Console.WriteLine("rock cleared, taken:"+TakenCells(zone));

		Console.WriteLine("decoration: scale "+decoration.transform.localScale+", position "+decoration.transform.localPosition+", rotation "+decoration.transform.localRotation.eulerAngles+", shown "+decoration.GetComponent<SpriteRenderer>().enabled);

		AudioClip click=new AudioClip();
		// Play returns its receiver; only true plays the clip on the shared click source.
		Console.WriteLine("false.Play(clip) returned "+false.Play(click)+", click source plays "+SoundManager.ClickSoundSource.isPlaying);
		Console.WriteLine("true.Play(clip) returned "+true.Play(click)+", click source plays "+SoundManager.ClickSoundSource.isPlaying);

		Console.WriteLine("game-over panel holds its camera: "+(panel.myCamera==camera)+"; theme holds its settings: "+(theme.themeSpecificSettings!=null));
	}

	/// <summary>
	/// Only the size is set; a renderer's bounds multiply it by the object's lossy scale.
	/// </summary>
	static Sprite BlankSprite(float width, float height){
		return new Sprite{bounds=new Bounds{size=new Vector3(width,height,0)}};
	}

	/// <summary>
	/// Lists taken cells column by column; an empty string means none.
	/// </summary>
	static string TakenCells(CentralMovement zone){
		string taken="";
		for(int i=0;i<zone.N;i++){
			for(int j=0;j<zone.M;j++){
				if(zone.map[i,j]){
					taken+=" ("+i+", "+j+")";
				}
			}
		}
		return taken;
	}
}
