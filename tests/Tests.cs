/*
 * Tests the arm, the grid zone, the decoration and the bool Play extension against a hand-built
 * scene. Scene creates objects, parents them and sends engine messages, so each test picks which
 * methods run and in what order. xUnit builds a fresh class instance per test, so each constructor
 * builds a new scene, but static instances carry over, hence no parallel runs.
 */
using UnityEngine;
using Xunit;

// The scripts keep static instances.
[assembly: CollectionBehavior(DisableTestParallelization=true)]

// Builds objects as a scene holds them and delivers the engine's messages through the stand-in.
static class Scene {
	public static Transform Child(Transform parent=null){
		Transform transform=new GameObject().transform;
		transform.parent=parent;
		return transform;
	}

	public static T Add<T>(Transform parent=null) where T : Component, new() {
		return Child(parent).gameObject.AddComponent<T>();
	}

	public static void Send(string message, params Component[] components){
		foreach(Component component in components){
			component.gameObject.SendMessage(message);
		}
	}

	// A camera with a 10-unit high, 15-unit wide view, handed to an EnvironmentManager in game.
	public static EnvironmentManager Environment(){
		// Each call replaces EnvironmentManager.instance, since Awake overwrites it.
		EnvironmentManager environment=Add<EnvironmentManager>();
		environment.mainCamera=Add<Camera>();
		environment.mainCamera.orthographicSize=5;
		environment.mainCamera.aspect=1.5f;
		environment.CurrentMenu=Menu.InGame;
		Send("Awake",environment);
		return environment;
	}

	public static SpriteRenderer WithSprite(Component component, float width, float height){
		SpriteRenderer spriteRenderer=component.gameObject.AddComponent<SpriteRenderer>();
		spriteRenderer.sprite=new Sprite{bounds=new Bounds{size=new Vector3(width,height,0)}};
		return spriteRenderer;
	}
}

public class ArmControllerTests {
	/// <summary>
	/// Field initializers run before the constructor, so the environment exists before the arm's
	/// Start.
	/// </summary>
	EnvironmentManager environment=Scene.Environment();
	PlayerController player=Scene.Add<PlayerController>();
	ArmController arm;

	// Target 3 above the pivot, arm offset 0.5 with base length 0.25, speed 5 and 0.1 s frames: 0.5 units, 2 in scale, a frame.
	public ArmControllerTests(){
		player.Target=Scene.Child().gameObject;
		player.Target.transform.localPosition=new Vector3(0,3,0);
		Transform pivot=Scene.Child(player.transform);
		// The pivot sits at the player's origin, so the arm's base is at 0.5 and its tip must
		// climb 2.5 to reach the target.
		arm=Scene.Add<ArmController>(pivot);
		arm.transform.localPosition=new Vector3(0,0.5f,0);
		arm.transform.localScale=new Vector3(1,0,1);
		Scene.WithSprite(arm,0.25f,0.25f);
		// The player's Awake sets PlayerController.instance before the arm's Start runs.
		Scene.Send("Awake",player);
		Scene.Send("Start",arm);
		arm.amFacingTarget=true;
		Time.deltaTime=0.1f;
	}

	/// <summary>
	/// Updates accumulate across calls, so the returned scale is the running total.
	/// </summary>
	float Frames(int count){
		for(int i=0;i<count;i++){
			Scene.Send("Update",arm);
		}
		return arm.transform.localScale.y;
	}

	[Fact]
	public void GrowsEachFrameThenHooksWithItsTipOnTheTarget(){
		Assert.Equal(2,Frames(1),3);
		Assert.False(player.IsHooked);
		// Four more frames at 2 each bring the total to 10, when 0.25 times 10 covers the 2.5 gap.
		Assert.Equal(10,Frames(4),3);
		Assert.True(player.IsHooked);
	}

	[Fact]
	public void NimbleTimeDoublesTheStep(){
		player.nimbleTime=1;
		Assert.Equal(4,Frames(1),3);
	}

	[Theory]
	[InlineData(true,Menu.InGame,true)]
	[InlineData(false,Menu.MainMenu,true)]
	[InlineData(false,Menu.InGame,false)]
	public void StaysStillWhenPausedOutOfGameOrNotFacing(bool paused, Menu menu, bool facing){
		// Each row breaks exactly one of the three conditions the moving case needs.
		environment.InGamePause=paused;
		environment.CurrentMenu=menu;
		arm.amFacingTarget=facing;
		Assert.Equal(0,Frames(1));
	}

	[Fact]
	public void ResetHidesTheArm(){
		// Two frames grow the arm to 4, so Reset has a height to clear.
		Frames(2);
		arm.Reset();
		Assert.Equal(0,arm.transform.localScale.y);
		Assert.False(arm.amFacingTarget);
	}
}

public class CentralMovementTests {
	CentralMovement zone=Scene.Add<CentralMovement>();
	GameObject box=new GameObject();

	public CentralMovementTests(){
		zone.left=-2;
		zone.right=2;
		zone.down=-1;
		zone.up=1;
		// Bounds must be set before Awake, which sizes the grid from them.
		Scene.Send("Awake",zone);
	}

	[Fact]
	public void GridSizeAndCellsComeFromTheBounds(){
		Assert.Equal(11,zone.N);
		Assert.Equal(6,zone.M);
		Pair cell=zone.GetPairFromV3(new Vector3(0.5f,0.5f,0));
		// Corner (0.4, 0.2) fits 0.4-unit cells: -2 plus 6 times 0.4, and -1 plus 3 times 0.4.
		Assert.Equal(6,cell.x);
		Assert.Equal(3,cell.y);
		Vector3 corner=zone.GetCoords(cell);
		Assert.Equal(0.4f,corner.x,3);
		Assert.Equal(0.2f,corner.y,3);
	}

	[Fact]
	public void UpdatePositionFreesTheOldCellAndFillsTheNew(){
		zone.SetPosition(0.5f,0.5f,box);
		zone.UpdatePosition(7,3,6,3,box);
		Assert.False(zone.map[6,3]);
		Assert.Null(zone.objects[6,3]);
		Assert.True(zone.map[7,3]);
		Assert.Same(box,zone.objects[7,3]);
		// With no object given, the tests expect the zone's own object to fill the new cell.
		zone.UpdatePosition(8,3,7,3);
		Assert.False(zone.map[7,3]);
		Assert.Same(zone.gameObject,zone.objects[8,3]);
	}

	[Fact]
	public void SetPositionWithNullClearsTheCell(){
		// (-2, -1) is the bottom-left corner, cell (0, 0).
		zone.SetPosition(-2,-1,box);
		Assert.True(zone.map[0,0]);
		zone.SetPosition(-2,-1,null);
		Assert.False(zone.map[0,0]);
		Assert.Null(zone.objects[0,0]);
	}
}

public class DecourBehaviourTests {
	DecourBehaviour decour;
	SpriteRenderer spriteRenderer;

	public DecourBehaviourTests(){
		Scene.Environment();
		decour=Scene.Add<DecourBehaviour>(Scene.Child());
		// The sprite is 2 wide and 4 high before scaling.
		spriteRenderer=Scene.WithSprite(decour,2,4);
	}

	[Fact]
	public void AwakeSizesItToTheCameraAndTiles(){
		decour.tileAcrossZoneHeight=true;
		Scene.Send("Awake",decour);
		Assert.Equal(0.75f,decour.transform.localScale.x,3);
		Assert.Equal(5,decour.transform.localScale.y,3);
		// The texture's y parameter is the y scale over the x scale, 5 over 0.75.
		Assert.Equal(5/0.75f,spriteRenderer.material.GetVector("_TextureParams").y,3);
	}

	[Fact]
	public void OnEnableShowsItAtRandomAtTheRightEdgeFlipped(){
		decour.hAlign=DecourBehaviour.CameraHorizontalAlign.Right;
		Scene.Send("Awake",decour);
		decour.occuranceRatio=0;
		Scene.Send("OnEnable",decour);
		Assert.False(spriteRenderer.enabled);
		decour.occuranceRatio=1;
		Scene.Send("OnEnable",decour);
		Assert.True(spriteRenderer.enabled);
		// Right edge 7.5 minus half the scaled width, 2 times 0.75 over 2, gives 6.75; the
		// 180-degree y turn flips it.
		Assert.Equal(6.75f,decour.transform.localPosition.x,3);
		Assert.Equal(180,decour.transform.localRotation.eulerAngles.y);
	}
}

public class SoundExtensionTests {
	AudioClip click=new AudioClip();

	[Fact]
	public void TruePlaysTheClickSoundAndEachValueIsReturned(){
		AudioSource source=Scene.Add<AudioSource>();
		source.gameObject.AddComponent<SoundManager>();
		// Awake stores this source as SoundManager.ClickSoundSource, which Play uses.
		Scene.Send("Awake",source);
		Assert.False(false.Play(click));
		Assert.False(source.isPlaying);
		Assert.True(true.Play(click));
		Assert.Same(click,source.clip);
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void WithNoSoundManagerNothingPlays(){
		// Clearing the statics left by other tests shows Play still returns true with nothing to
		// play.
		SoundManager.instance=null;
		SoundManager.ClickSoundSource=null;
		Assert.True(true.Play(click));
	}
}
