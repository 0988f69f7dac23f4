// The scene player's two scenes, built as the Unity editor would lay them out: objects named as
// the scripts find them, the scripts' fields wired, each button with its receiver and message.
using System.Reflection;
using UnityEngine;

public static class scenes
{
	/// <summary>
	/// Any level name other than garagescene builds the driving run, so every race level, such as
	/// level1 or level3, gets the same set of objects.
	/// </summary>
	public static void Build(string level)
	{
		if (level == "garagescene")
		{
			Garage();
		}
		else
		{
			Run();
		}
	}

	/// <summary>
	/// Each object is made before any line that finds it by name. Wire runs last, once every object
	/// it looks up exists.
	/// </summary>
	static void Garage()
	{
		GameObject manager = Make("manager", null);
		animationmanagecs script = manager.AddComponent<animationmanagecs>();
		// MenuButtons gets the one-second btnmenu clip and becomes the parent of the five menu
		// buttons, which all send their messages to the manager object.
		Buttons(manager, Clip(Make("MenuButtons", null), "btnmenu", 1), "btnstart:btnstartclick btnlevel:btnlevelclick btngarage:btngarageclick btnsetting:btnsettingpressed btnmore:moregames");
		Clip(Make("First Person Controller", null), "garageinanim2", 1);
		// btnselected has nothing after its colon, so it gets a null message. The next line can
		// find btngarageback only because this call has just made it, active, at the root.
		Buttons(manager, null, "btngarageback:btnbackclick btnpaint:btnmainpaintclick btnnext:btnnextcarclick btnprev:btnprevcarclick btnselect:btnselectclick btnselected: btnbuy:btnbuyclick");
		Clip(GameObject.Find("btngarageback"), "btnback", 0.5f);
		Transform paint = Clip(Make("Menucolorpaint", null), "btncolorpaint", 0.5f);
		// i runs from 1 to 8, so btncolor1 to btncolor8 hang under Menucolorpaint, and each sends
		// its own message, such as btncolor3pressed.
		for (int i = 1; i <= 8; i++)
		{
			Buttons(manager, paint, "btncolor" + i + ":btncolor" + i + "pressed");
		}
		Clip(Make("finalgarage", null), "finalgarage", 0.5f);
		Transform cars = Make("carcontainer", null).transform;
		// The cars are named 1Car to 5Car, each with a Body_1 child holding a Renderer. All are
		// deactivated, so none shows until something turns one on.
		for (int i = 1; i <= 5; i++)
		{
			GameObject car = Make(i + "Car", cars);
			Make("Body_1", car.transform).AddComponent<Renderer>();
			car.SetActive(false);
		}
		Make("lockobj", null);
		Labels(Make("segpricecontainer", null).transform, "lblsegprice");
		Labels(Make("speedcontainer", null).transform, "lblspeed");
		// These labels sit at the root. lblwarningnocoin must exist before the next line can find
		// it and give it its clip.
		Labels(null, "kmsprice nosscore dollarprice highscore titleifbuy titleselectmode lblwarningnocoin");
		Clip(GameObject.Find("lblwarningnocoin"), "notcoinlbl", 0.5f);
		// levelbg gets its 1.5-second clip first, so Clip can hand back its transform as the
		// parent of levelbgtex.
		Transform levels = Make("levelbgtex", Clip(Make("levelbg", null), "levelbg", 1.5f)).transform;
		levels.gameObject.AddComponent<EasyButton>();
		// The three price buttons send no message. btnlevel1 has no locked twin, because the loop
		// below starts at 2. For i = 2 it adds btnlevel2, sending selectlevel2click, and
		// btnlevel2locked, sending level2lockclick.
		Buttons(manager, levels, "btnlevel1:selectlevel1click btnlevel2price: btnlevel3price: btnlevel4price:");
		for (int i = 2; i <= 4; i++)
		{
			Buttons(manager, levels, "btnlevel" + i + ":selectlevel" + i + "click btnlevel" + i + "locked:level" + i + "lockclick");
		}
		Buttons(manager, null, "btnlevelback:btnlevelbackclick btnmodeback:btnmodebackclick");
		Clip(GameObject.Find("btnlevelback"), "btnback", 0.5f);
		Clip(GameObject.Find("btnmodeback"), "btnback", 0.5f);
		Buttons(manager, Clip(Make("unlocklevelpopup", null), "buyconfirmanim", 0.5f), "btnbuyyes:buylevelyes btnbuyno:buylevelno");
		Buttons(manager, Clip(Make("modeselection", null), "selectmode", 0.5f), "btnpointmode:btnpointmodeclick btnstuntmode:btnstuntmodeclick");
		Buttons(manager, Clip(Make("settingpopup", null), "settingpopup", 1.5f), "btnsoundon:soundonclick btnsoundoff:soundoffclick btnmusicon:musiconclick btnmusicoff:musicoffclick btnsettingclose:closesettingpressed");
		Make("movementjs", null).AddComponent<EasyJoystick>();
		Sounds("btnclick nocoinsound highsound");
		Make("LoadingObject", null).AddComponent<loadingcs>();
		// car2price 5 is the Nos: 5 the garage shows for 2Car, and car5price 2 is the Kms: 2 for
		// 5Car. level2price 100 turns 150 saved points into 50 when level 2 is bought.
		script.car2price = 5;
		script.car3price = 10;
		script.car4price = 20;
		script.car5price = 2;
		script.car6price = 4;
		script.car7price = 6;
		script.car8price = 8;
		script.level2price = 100;
		script.level3price = 200;
		script.level4price = 300;
		// Only the field named btnback takes another object, btngarageback. Every other field is
		// matched by its own name.
		Wire(script, "btnback", "btngarageback");
	}

	static void Run()
	{
		GameObject car = Make("car", null);
		car.tag = "Player";
		checkpointcs checkpoint = car.AddComponent<checkpointcs>();
		checkpoint.textnos = new Texture();
		checkpoint.textnos.name = "textnos";
		checkpoint.textkms = new Texture();
		checkpoint.textkms.name = "textkms";
		car.AddComponent<RCCCarControllerV2>();
		Labels(null, "lblachieve lblstunt");
		// The stunt label starts at 0 rather than empty, and a stunt run's score is read from this
		// label.
		GameObject.Find("lblstunt").GetComponent<GUIText>().text = "0";
		Make("imgachieve", null).AddComponent<GUITexture>();
		Make("arrowmesh", Make("Arrow", null).transform);
		Transform teleporters = Make("checkpointcontainer", null).transform;
		// There are four teleporters, 10 apart along x: i = 0 sits at (10, 0, 20) and i = 3 at
		// (40, 0, 20). The first three are tagged checkpoint, and only the last is tagged
		// checkpointlast.
		for (int i = 0; i <= 3; i++)
		{
			GameObject teleporter = Make("Teleporter " + i, teleporters);
			teleporter.tag = i < 3 ? "checkpoint" : "checkpointlast";
			teleporter.transform.position = new Vector3(10 * (i + 1), 0, 20);
			teleporter.AddComponent<Collider>();
		}
		GameObject timerobj = Make("timer", null);
		testingtimercs timer = timerobj.AddComponent<testingtimercs>();
		// The timer starts at 30, which the tests also see as the battery's maximum.
		timer.inputtimer = 30;
		Make("battery", null).AddComponent<EnergyBar>();
		foreach (string name in "batterycamera rcccontrol btncontainerobj titleifcont lblgameover".Split(' '))
		{
			Make(name, null);
		}
		// The continue popup's yes and no buttons message the timer object, not the button manager
		// made below.
		Buttons(timerobj, Clip(Make("contpopup", null), "continuepopup", 0.5f), "btncontyes:btnyescontclick btncontno:btnnocontclick");
		GameObject manager = Make("btnmanager", null);
		manager.AddComponent<btnmanagercs>();
		Buttons(manager, null, "btnclose:btnclose btnrefresh:btnreset");
		Sounds("coinsound bgsound btnclick");
		// The alias points the timer's lblcoin field at the lblachieve label.
		Wire(timer, "lblcoin", "lblachieve");
		timer.myadv = Engine.Prefab("adv");
	}

	/// <summary>
	/// A null parent leaves the object at the root. Setting parent also adds the object to the
	/// parent's children, which Copy and Remove walk.
	/// </summary>
	static GameObject Make(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// The method returns the transform, not the Animation, so a call can be nested as the parent
	/// of another object.
	/// </summary>
	static Transform Clip(GameObject go, string clip, float length)
	{
		go.AddComponent<Animation>().AddClip(clip, length);
		return go.transform;
	}

	// "name:message ...": a button on a new object of that name; nothing after the colon for a
	// button that sends no message
	static void Buttons(GameObject receiver, Transform parent, string list)
	{
		foreach (string pair in list.Split(' '))
		{
			// Each pair must hold a colon: a bare name leaves parts with one entry, and reading
			// parts[1] then throws.
			string[] parts = pair.Split(':');
			EasyButton button = Make(parts[0], parent).AddComponent<EasyButton>();
			button.receiver = receiver;
			button.message = parts[1] == "" ? null : parts[1];
		}
	}

	static void Labels(Transform parent, string list)
	{
		foreach (string name in list.Split(' '))
		{
			Make(name, parent).AddComponent<GUIText>();
		}
	}

	static void Sounds(string list)
	{
		foreach (string name in list.Split(' '))
		{
			Make(name, null).AddComponent<AudioSource>();
		}
	}

	// each public field gets the scene object of its name (or of the alias given for it), or that
	// object's component of the field's type
	static void Wire(MonoBehaviour script, string field, string alias)
	{
		// GetFields with no flags returns only public fields. Fields of other types, such as the
		// int prices, fail the type test below and are skipped.
		foreach (FieldInfo info in script.GetType().GetFields())
		{
			string name = info.Name == field ? alias : info.Name;
			GameObject go = System.Array.Find(Engine.Objects, o => o.name == name);
			if (go == null || !(info.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(info.FieldType)))
			{
				continue;
			}
			// Transform is handled on its own because GameObject keeps its transform outside the
			// components list, so GetComponent(typeof(Transform)) would give null. Any other
			// component type can still come back null when the object lacks that component.
			info.SetValue(script, info.FieldType == typeof(GameObject) ? go : info.FieldType == typeof(Transform) ? go.transform : (object)go.GetComponent(info.FieldType));
		}
	}
}
