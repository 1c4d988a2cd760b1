// The base of the job tests: each test gets its own empty data folder, the game's static state as at
// a fresh start and a reset engine; then it loads the Main scene and steps frames without waiting.
// Nothing here asserts: tests check Engine.Errors and the rest themselves.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameRun : IDisposable
{
	/// <summary>This test's data folder (Application.persistentDataPath).</summary>
	protected readonly string DataDir;

	protected GameRun()
	{
		DataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(DataDir);
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
		ResetStatics();
		Engine.Reset();
		Engine.Echo = false;
		Engine.Record = true;
		UnityEngine.Random.InitState(1); // the same draws on every run
	}

	/// <summary>Every static field of the game's types back to its default, then their static initializers again.</summary>
	static void ResetStatics()
	{
		const BindingFlags all = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		foreach (Type type in typeof(Main).Assembly.GetTypes())
		{
			if (type.IsGenericTypeDefinition) continue;
			foreach (FieldInfo f in type.GetFields(all))
				if (!f.IsLiteral && !f.IsInitOnly)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (type.TypeInitializer != null) RunAgain(type.TypeInitializer);
		}
	}

	// On .NET, TypeInitializer.Invoke does nothing once the type is initialized: call the .cctor's code.
	static void RunAgain(ConstructorInfo cctor)
	{
		var call = new DynamicMethod("cctor", null, Type.EmptyTypes, cctor.DeclaringType.Module, true);
		ILGenerator il = call.GetILGenerator();
		il.Emit(OpCodes.Call, cctor);
		il.Emit(OpCodes.Ret);
		call.Invoke(null, null);
	}

	/// <summary>Writes a save before the start: a change to UserData.instance.data, saved.</summary>
	protected void Save(Action<SaveData> change)
	{
		change(UserData.instance.data);
		UserData.Save();
	}

	/// <summary>Writes a free-play save (the story done, life 3, sound on), with the test's own change.</summary>
	protected void FreePlay(Action<SaveData> change = null)
	{
		Save(d =>
		{
			d.tutoProgress = 999; d.ghostCount = new int[35]; d.debutGhostIds = new List<int>(); d.firstMovieIds = new List<int>();
			d.maxSakuraLife = d.sakuraLife = 3; d.sakuraAttack = 2; d.BGMOn = d.SEOn = d.VIBEOn = true;
			d.nextGhostCommingTime = TimeHelper.TickSec() + 3600; d.deadRoomInNewGhostId = -1;
			if (change != null) change(d);
		});
	}

	/// <summary>The save file as the game would read it now (null when there is none).</summary>
	protected SaveData ReadSave()
	{
		return (SaveData)MsgPackHelper.Load("userdata.dat", typeof(SaveData));
	}

	/// <summary>Loads the Main scene and steps one frame, so Awake and Start have run.</summary>
	protected void Start()
	{
		Engine.LoadScene("Main");
		Engine.Step();
	}

	/// <summary>The player reads the line shown in the message area: it types out, then a tap.</summary>
	protected void Read(string area)
	{
		Run(1);
		Engine.Send(area, "onClick", null);
		Run(0.2f);
	}

	/// <summary>The test grants the double charm in the store; the game's restore takes it up.</summary>
	protected void Restore()
	{
		Soomla.Store.StoreInventory.GiveItem("zenrotro_exorcismr_twicefire", 1);
		Engine.Send("PurchaseController", "restoreItem", null);
		Engine.Step();
	}

	protected int Lines(string start) { return Engine.Output.Count(l => l.StartsWith(start)); }

	protected void Run(float seconds) { Engine.Run(seconds); }

	protected GameObject Find(string name) { return GameObject.Find(name); }

	public void Dispose()
	{
		Engine.Reset();
		try { Directory.Delete(DataDir, true); } catch (IOException) { }
	}
}
