// The scenes that the scripts load by name, built as a scene load would build them: each object asleep
// until its fields are set, blank placeholders for the art, and a tk2dButton for each action.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AssemblyCSharp;
using UnityEngine;

public static class Scenes
{
	public static readonly string[] Skus = {
		"com.dallarix.chakraworldsiege.coinpack1", "com.dallarix.chakraworldsiege.coinpack2", "com.dallarix.chakraworldsiege.coinpack3",
		"com.dallarix.chakraworldsiege.coinpack4", "com.dallarix.chakraworldsiege.unlocklevels" };

	/// <summary>
	/// Must run before the first Engine.LoadScene, because a scene name with no builder loads as an
	/// empty scene. Each key must match, letter for letter, the name the scripts load.
	/// </summary>
	public static void Register()
	{
		Engine.Register("Splash", Splash);
		Engine.Register("Intro", Intro);
		Engine.Register("Level Select", LevelSelect);
		Engine.Register("Loading", Loading);
		Engine.Register("Store", Store);
		Engine.Register("Cities", Cities);
	}

	static void Splash()
	{
		var camera = MainCamera();
		var root = Asleep("Splash");
		var splash = Fill(root.AddComponent<Splash>(), root);
		// Fill has already set both logo fields, so they can be hidden here before the root wakes.
		splash.UDLogo.SetActive(false);
		splash.IPLogo.SetActive(false);
		var services = Asleep("UDServices");
		var udServices = services.AddComponent<UDServices>();
		udServices.ProductsIAPs = Skus;
		udServices.UnityVideoAdsID = "YOUR_UNITY_ADS_GAME_ID";
		var save = Asleep("SaveGame");
		save.AddComponent<SaveGame>();
		// Roots are activated in this order, so the camera is active before Splash, UDServices and
		// SaveGame wake.
		Wake(camera, root, services, save);
	}

	static void Intro()
	{
		var root = Asleep("Intro");
		// Array fields get the lengths listed: Trophies gets 19 placeholders,
		// EnergyMeterPercentage 2 and AudClips 1. An array field that is not listed gets an empty
		// array.
		var intro = Fill(root.AddComponent<Intro>(), root, ("Trophies", 19), ("EnergyMeterPercentage", 2), ("AudClips", 1));
		Hide(intro.StoryPanel, intro.LockedEndlessPopup, intro.TrophyScreen, intro.LanguagePopup, intro.ExitPopup);
		intro.MoCharacter.transform.localPosition = new Vector3(2f, -0.565f, 10f);
		// ChangeDialogue is a placeholder tk2dButton that Fill made under the root; a click sends
		// ButtonActions with NextDialogue to the Intro script.
		Button(intro.ChangeDialogue, root, "ButtonActions", "NextDialogue");
		// Each action gets its own child object of that name, whose button sends ButtonActions
		// with the action as value. Tap matches by value or by name, so both find it.
		foreach (var action in new[] { "Endless", "Story", "Store", "SoundToggle", "HideLockedEndless", "ShowTrophyScreen", "HideTrophyScreen",
			"OpenLanguageSelect", "ShowExit", "YesToExit", "NoToExit", "ShowLB", "OpenAchievementUI", "TestSave" })
			Button(Add<tk2dButton>(action, root), root, "ButtonActions", action);
		Wake(root);
	}

	static void LevelSelect()
	{
		var root = Asleep("Level Select");
		var hud = Asleep("HUD");
		var levelSelect = root.AddComponent<LevelSelect>();
		// EnergyBar is set before Fill, and Fill fills only null fields, so it keeps this sliced
		// sprite under HUD/EnergyMeter instead of a plain placeholder.
		levelSelect.EnergyBar = Add<tk2dSlicedSprite>("EnergyBar", Add<Transform>("EnergyMeter", hud).gameObject);
		Fill(levelSelect, hud, ("EnergyMeterPercentage", 2), ("Pagination", 1));
		Hide(levelSelect.SwipeGesture, levelSelect.EnergyMeterTut, levelSelect.LoadingPopup);
		levelSelect.Pagination[0].transform.localPosition = new Vector3(-0.3f, -0.8f, -0.023f);
		for (int i = 1; i <= 35; i++)
		{
			var icon = Add<LevelIcon>("Level_" + i, root);
			// Icons go five to a row, one unit apart in x from -2 to 2, with rows two units apart
			// going down. Level_7 gives (6 % 5 - 2, -2 * (6 / 5)) = (-1, -2), and Level_35 gives
			// (2, -12).
			icon.transform.localPosition = new Vector3((i - 1) % 5 - 2f, -2f * ((i - 1) / 5), 0f);
			icon.gameObject.AddComponent<tk2dSprite>();
			// The button's value is null, so OpenLevel receives null, and Tap can reach it only by
			// its object name, Level_N.
			Button(icon.gameObject.AddComponent<tk2dButton>(), root, "OpenLevel", null);
			icon.Score = Add<tk2dTextMesh>("Score", icon.gameObject);
			icon.LevelNumber = Add<tk2dTextMesh>("LevelNumber", icon.gameObject);
			icon.LevelNumber.text = i.ToString();
			icon.LockIcon = Add<tk2dSprite>("LockIcon", icon.gameObject);
			Hide(icon.LockIcon.gameObject);
		}
		// These buttons sit under HUD but send their messages to the Level Select root, where the
		// LevelSelect script is.
		Button(Add<tk2dButton>("Store", hud), root, "ButtonActions", "Store");
		Button(Add<tk2dButton>("Home", hud), root, "ButtonActions", "Home");
		Button(Add<tk2dButton>("ShowEnergyTut", hud), root, "ShowEnergyTut", null);
		Wake(root, hud);
	}

	static void Loading()
	{
		var root = Asleep("Loading");
		var loading = Fill(root.AddComponent<Loading>(), root);
		// The button goes on the LoadingText placeholder, so "tap LoadingText" sends LoadScene,
		// with a null value, to the Loading script.
		Button(loading.LoadingText.gameObject.AddComponent<tk2dButton>(), root, "LoadScene", null);
		Wake(root);
	}

	static void Store()
	{
		var root = Asleep("Store");
		// Panels, tabs and texts get 3 placeholders each, upgrade texts and buttons get 4, and
		// each of the four slot rows gets 5.
		var store = Fill(root.AddComponent<Store>(), root, ("Panels", 3), ("PanelsTabs", 3), ("PanalTexts", 3), ("UpgradeTexts", 4), ("UpgradeBtns", 4),
			("RakshaSlots", 5), ("RootSlots", 5), ("HeartSlots", 5), ("SolarSlots", 5));
		foreach (var slot in store.RakshaSlots.Concat(store.RootSlots).Concat(store.HeartSlots).Concat(store.SolarSlots))
			slot.color = new Color(0.5f, 0.5f, 0.5f, 1f);
		Hide(store.CommonPopupText.gameObject);
		string[] upgrades = { "UpgradeRootChakra", "UpgradeRakshaChakra", "UpgradeHeartChakra", "UpgradeSolarChakra" };
		// The order pairs each button with its message: UpgradeBtns[0] sends UpgradeRootChakra,
		// [1] UpgradeRakshaChakra, [2] UpgradeHeartChakra and [3] UpgradeSolarChakra.
		for (int i = 0; i < 4; i++)
			Button(store.UpgradeBtns[i].gameObject.AddComponent<tk2dButton>(), root, upgrades[i], null);
		Button(Add<tk2dButton>("HideCommonPopup", root), root, "HideCommonPopup", null);
		foreach (var action in new[] { "Menu", "OpenUpgrades", "Opencoins", "OpenDeals", "PackOf1000", "PackOf3000", "PackOf6000", "PackOf15000", "UnlockAll" })
			Button(Add<tk2dButton>(action, root), root, "ButtonActions", action);
		Wake(root);
	}

	static void Cities()
	{
		var player = Asleep("Player");
		player.AddComponent<Player>();
		var camera = MainCamera();
		var follow = camera.AddComponent<CameraFollow>();
		follow.target = player.transform;
		// The city and power-up prefabs are assets, so Fill leaves these already-set arrays alone,
		// and no scene load wakes or destroys them.
		follow.Cities = new[] { "NewYork", "Paris", "Rio", "Istanbul", "Agra", "Sydney", "Rome" }.Select(Prefab).ToArray();
		follow.PowerUpChakra = Enumerable.Range(1, 4).Select(i => Prefab("PowerUpChakra" + i)).ToArray();
		Fill(follow, camera);
		Wake(player, camera);
	}

	public static GameObject Prefab(string name) { return Engine.Prefab(new GameObject(name)); }

	static GameObject MainCamera()
	{
		var camera = Asleep("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	// A root object that sleeps until Wake, so that its fields are set before Awake.
	public static GameObject Asleep(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	public static void Wake(params GameObject[] roots)
	{
		foreach (var root in roots)
			root.SetActive(true);
	}

	static void Hide(params GameObject[] objects)
	{
		foreach (var go in objects)
			go.SetActive(false);
	}

	public static T Add<T>(string name, GameObject parent) where T : Component { return (T)Add(typeof(T), name, parent); }

	static Component Add(Type type, string name, GameObject parent)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		// Every new object already has a Transform, so asking for one returns it rather than
		// adding a second; Placeholder relies on this for GameObject fields.
		return type == typeof(Transform) ? go.transform : go.AddComponent(type);
	}

	static void Button(tk2dButton button, GameObject target, string message, string value)
	{
		button.targetObject = target;
		button.messageName = message;
		button.value = value;
	}

	// Gives each empty public field of the script a blank placeholder under the parent; arrays get the lengths given.
	static T Fill<T>(T script, GameObject parent, params (string field, int length)[] lengths)
	{
		// Only public instance fields that read null are filled. Fields set beforehand are left as
		// they are, and so are value-type fields, which box to non-null.
		foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
		{
			var type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			// FirstOrDefault gives 0 when the field is not listed, so such an array is created
			// empty.
			int length = lengths.Where(l => l.field == f.Name).Select(l => l.length).FirstOrDefault();
			if (f.FieldType.IsArray)
			{
				var array = Array.CreateInstance(type, length);
				for (int i = 0; i < length; i++)
					array.SetValue(Placeholder(type, f.Name + "_" + i, parent), i);
				f.SetValue(script, array);
			}
			else
				f.SetValue(script, Placeholder(type, f.Name, parent));
		}
		return script;
	}

	static object Placeholder(Type type, string name, GameObject parent)
	{
		if (type == typeof(GameObject))
			return Add<Transform>(name, parent).gameObject;
		if (typeof(Component).IsAssignableFrom(type))
			return Add(type, name, parent);
		// Other engine objects, such as assets with no GameObject, are constructed bare; anything
		// else, strings included, stays null.
		return typeof(UnityEngine.Object).IsAssignableFrom(type) ? Activator.CreateInstance(type) : null;
	}

	public static IEnumerable<GameObject> All()
	{
		// Roots leaves out prefab assets, so All, Find and Tap never see them.
		return Engine.Roots.SelectMany(Tree);
	}

	static IEnumerable<GameObject> Tree(GameObject go)
	{
		// The walk is depth first, with each object before its children, so Find and Tap take the
		// first match in that order.
		return new[] { go }.Concat(go.transform.Cast<Transform>().SelectMany(t => Tree(t.gameObject)));
	}

	// The first object of the scene with this name, active or not.
	public static GameObject Find(string name) { return All().FirstOrDefault(o => o.name == name); }

	// Clicks the active button whose value or object name is this one.
	public static bool Tap(string name)
	{
		// Only objects active in the hierarchy count, so a button under a hidden parent is not
		// found even if its own object is active.
		var button = All().Where(o => o.activeInHierarchy).Select(o => o.GetComponent<tk2dButton>())
			.FirstOrDefault(b => b != null && (b.value == name || b.name == name));
		button?.Click();
		return button != null;
	}

	public static void Show()
	{
		Console.WriteLine("Scene: " + Engine.sceneName);
		foreach (var root in Engine.Roots)
			Show(root, "  ");
	}

	static void Show(GameObject go, string indent)
	{
		// This checks activeSelf, so a hidden object is left out together with its whole subtree,
		// since its children are never visited.
		if (!go.activeSelf)
			return;
		var line = indent + go.name + " " + go.transform.position;
		var text = go.GetComponent<tk2dTextMesh>();
		var sprite = go.GetComponent<tk2dSprite>();
		if (text != null)
			line += " text \"" + text.text + "\" " + text.color;
		if (sprite != null)
			line += " sprite " + (sprite.spriteName ?? "-") + " " + sprite.color;
		Console.WriteLine(line);
		foreach (Transform child in go.transform)
			Show(child.gameObject, indent + "  ");
	}
}
