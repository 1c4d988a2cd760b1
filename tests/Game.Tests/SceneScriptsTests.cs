/*
 * Puts single scene scripts onto GameObjects made in code after the Main scene loads. It then sets
 * the pointer or steps frames and checks positions, sizes, fades, sounds and destruction against
 * the times and rates the scripts use.
 */
using UnityEngine;
using Xunit;

// The small scene scripts, each placed on an object made in code as a scene would place it.
public class SceneScriptsTests : GameRun
{
	/// <summary>
	/// The parts go into the GameObject constructor so that they exist before the script is added.
	/// </summary>
	static T Place<T>(string name, params System.Type[] parts) where T : Component { return new GameObject(name, parts).AddComponent<T>(); }

	[Fact]
	public void AHeldPointerWalksAndAClickOnTheDictionaryLoadsMain()
	{
		FreePlay();
		Start();
		Transform walker = Place<TouchController>("walker", typeof(CharacterController)).transform;
		// A first step runs the walker's Start before the pointer goes down.
		Engine.Step();
		Engine.PointerPosition = new Vector3(480, 320, 0);
		Engine.PointerDown = true;
		Engine.Step();
		Engine.PointerPosition = new Vector3(480, 420, 0); // dragged 100 px up: 1 unit a second forward
		Run(1);
		Assert.InRange(walker.position.z, 0.95f, 1.05f);
		// Letting go stops the walk, so the next second leaves the walker in place.
		Engine.PointerDown = false;
		Engine.Step();
		Vector3 stopped = walker.position;
		Run(1);
		Assert.Equal(stopped, walker.position);

		GameObject dict = Place<DictionaryMain>("dictionary").gameObject;
		Main before = Main.instance;
		// Without a press the dictionary waits, and Main is still the same instance a second
		// later.
		Run(1);
		Assert.Same(before, Main.instance);
		Engine.PointerDown = true;
		Engine.Step();
		// A press destroys the dictionary and reloads Main, which makes a new Main.instance.
		Assert.Null(dict ? dict : null);
		Assert.NotSame(before, Main.instance);
		Assert.Equal("Main", Application.loadedLevelName);
		Engine.PointerDown = false;
		Run(1);
		Assert.Empty(Engine.Errors);
	}

	static guiTextureSizeFixer Texture(float size, guiTextureSizeFixer.ANCHOR_X x, guiTextureSizeFixer.ANCHOR_Y y)
	{
		guiTextureSizeFixer fixer = Place<guiTextureSizeFixer>("picture", typeof(GUITexture));
		fixer.guiTexture.texture = new Texture2D(256, 128);
		fixer.size = size; fixer.anchorX = x; fixer.anchorY = y;
		return fixer;
	}

	[Fact]
	public void SizeFixersFitTextAndTextureToTheScreen()
	{
		FreePlay();
		Start();
		guiTextSizeFixer text = Place<guiTextSizeFixer>("title", typeof(GUIText));
		text.size = 0.05f; // of the height, 640
		guiTextureSizeFixer tall = Texture(0.25f, guiTextureSizeFixer.ANCHOR_X.CENTER, guiTextureSizeFixer.ANCHOR_Y.CENTER);
		guiTextureSizeFixer wide = Texture(0.5f, guiTextureSizeFixer.ANCHOR_X.RIGHT, guiTextureSizeFixer.ANCHOR_Y.TOP);
		wide.fixTo = guiTextureSizeFixer.SIZEFIX.WIDTH; // of the width, 960
		Engine.Step();
		// 0.05 × 640 gives a font size of 32.
		Assert.Equal(32, text.guiText.fontSize);
		// 0.25 × 640 gives a height of 160 and a width of 320, which keeps the 256 × 128 shape;
		// centred, the inset starts back by half of each.
		Assert.Equal(new Rect(-160, -80, 320, 160), tall.guiTexture.pixelInset);
		// 0.5 × 960 gives a width of 480 and a height of 240; anchored right and top, the inset
		// starts back by a full width and height.
		Assert.Equal(new Rect(-480, -240, 480, 240), wide.guiTexture.pixelInset);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GirlNecklessSoundLoopAndCleanerKeepTheirTimes()
	{
		FreePlay();
		Start();
		Renderer girl = Place<Girl>("girl", typeof(Renderer)).renderer;
		Transform neckless = Place<neckless1>("neckless").transform;
		Place<SoundRandomLoop>("loop", typeof(AudioSource)).Span = new Vector2(2, 4);
		ParticleSystem smoke = Place<ParticleCleaner>("smoke", typeof(ParticleSystem)).particleSystem;
		smoke.duration = 2;
		Engine.Step();

		Run(1.9f);
		// No loop sound plays before 2 s, the shortest span.
		Assert.Equal(0, Lines("[sound] (no clip) on loop"));
		Assert.InRange(girl.material.color.a, 0.89f, 0.91f); // fades 0.05 a second
		Assert.NotNull(Find("smoke"));
		Run(1.2f); // duration + 1 s
		Assert.Null(Find("smoke"));
		Run(4);
		Assert.InRange(neckless.position.z, 1.39f, 1.41f); // 0.2 a second for 7 s
		Run(1.2f);
		Assert.InRange(neckless.eulerAngles.y, 86f, 91f); // then a quarter turn in 1 s
		Run(13);
		Assert.True(girl.material.color.a <= 0); // clear after 20 s, then waits 3 s
		float clear = girl.material.color.a;
		Run(4);
		// After its wait the girl fades back in.
		Assert.True(girl.material.color.a > clear + 0.02f);
		Assert.InRange(Lines("[sound] (no clip) on loop"), 6, 14); // every 2 to 4 s over 26 s
		Assert.Empty(Engine.Errors);
	}
}
