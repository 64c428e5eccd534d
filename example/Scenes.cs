// The scenes, built in code as the host's scene builders: every object carries the scripts of src/ with the
// fields that the inspector would set. Art is a blank placeholder and texts are short placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// These names are the keys the builders are registered under with Host. Program loads Start
	/// first.
	/// </summary>
	public const string Start = "Start", Arena = "Arena";
	/// <summary>
	/// Allies sit on layer 8 and enemies on layer 9. Fighter masks are 1 shifted by the opposing
	/// layer: an ally's mask is 1 &lt;&lt; 9 = 512, an enemy's 1 &lt;&lt; 8 = 256. Trigger objects
	/// use layer 2.
	/// </summary>
	public const int AllyLayer = 8, EnemyLayer = 9, IgnoreRaycast = 2;
	/// <summary>
	/// Kinds, Flags and Russian line up by index, and Fighter's kind argument indexes all three.
	/// For example, kind 4 is named "Barbarian" and sets the isBerserker flag.
	/// </summary>
	public static readonly string[] Kinds = { "Warrior", "Archer", "Defender", "Mage", "Barbarian", "Paladin", "Killer" };
	static readonly string[] Flags = { "isWarrior", "isArcher", "isDefender", "isMage", "isBerserker", "isPaladin", "isGuardian" };
	static readonly string[] Russian = { "Воин", "Лучник", "Защитник", "Маг", "Варвар", "Паладин", "Убийца" };
	/// <summary>
	/// One clip is shared by every sound field in both scenes.
	/// </summary>
	static readonly AudioClip Clip = new AudioClip("blank");

	/// <summary>
	/// Both builders must be registered before Host.Load is asked for either scene name.
	/// </summary>
	public static void Register()
	{
		Host.Register(Start, BuildStart);
		Host.Register(Arena, BuildArena);
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		// The parent is attached before the position is written, so the given coordinates are
		// applied to an object that already sits in its hierarchy.
		if (parent != null) go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static T Add<T>(GameObject go, Action<T> setup = null) where T : Component, new()
	{
		var c = go.AddComponent<T>();
		// Setup runs right after the component is added and before it is returned, so its fields
		// are set before any later line reads them.
		setup?.Invoke(c);
		return c;
	}

	/// <summary>Sets a field as the inspector does, private [SerializeField] ones too.</summary>
	static void Inspect(object target, string field, object value) =>
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

	static Text Label(string name, Transform parent, string text = "") => Add<Text>(Make(name, parent), t => t.text = text);

	/// <summary>
	/// Listeners are added in the order given. For example, the main menu's Begin button calls
	/// menu.Begin, then tutorial.Tut, then hides the main menu.
	/// </summary>
	static Button Btn(string name, Transform parent, params Action[] listeners)
	{
		var b = Add<Button>(Make(name, parent));
		b.onClick.AddRange(listeners);
		return b;
	}

	static GameObject Panel(string name, Transform parent, bool active)
	{
		var go = Make(name, parent);
		// The active flag is set at creation. Inactive panels are skipped by the click, slide and
		// show commands, and press reports them as inactive.
		go.SetActive(active);
		return go;
	}

	static Sprite[] Sprites(params string[] names) => names.Select(n => new Sprite(n)).ToArray();

	static GameObject Effect(string name, float seconds, bool particles = false)
	{
		var go = Host.Prefab(name);
		// Remove takes whole seconds, so the time is rounded up: 1.5 seconds becomes 2, and 1
		// stays 1.
		Add<Remove>(go, r => r.time = (int)Math.Ceiling(seconds));
		if (particles) { Add<ParticleSystem>(go); Add<ParticleTime>(go); }
		return go;
	}

	static GameObject FloatingText(string name, Color colour)
	{
		var go = Host.Prefab(name);
		Add<TextMesh>(go);
		// The end colour keeps the start colour's red, green and blue with alpha 0. Red text
		// therefore ends as fully transparent red.
		Add<DamageText>(go, d => { d.colr = colour; d.finalcolr = new Color(colour.r, colour.g, colour.b, 0); });
		return go;
	}

	static GameObject Sphere(string name, float radius, int layer = IgnoreRaycast)
	{
		var go = Host.Prefab(name);
		go.layer = layer;
		// A trigger sphere of the given radius, by default on layer 2.
		Add<SphereCollider>(go, s => { s.radius = radius; s.isTrigger = true; });
		return go;
	}

	static GameObject Aura(string name, string flag, string tagg)
	{
		var go = Sphere(name, 1.5f);
		// The flag names a DamageAura field set by reflection, either ispaladin or isberserker.
		// tagg is the tag the aura acts on, and the aura is removed after 1 second.
		Inspect(Add<DamageAura>(go, a => a.tagg = tagg), flag, true);
		Add<Remove>(go, r => r.time = 1);
		return go;
	}

	/// <summary>An arrow; an explosive one carries a blast sphere that it turns on when it hits.</summary>
	static GameObject Missile(string name, string ttag, int mindmg, int maxdmg, float mass, bool explosive = false)
	{
		var go = Host.Prefab(name);
		go.layer = IgnoreRaycast;
		Add<BoxCollider>(go, b => { b.size = new Vector3(0.6f, 0.2f, 0.2f); b.isTrigger = true; });
		Add<Rigidbody>(go, r => { r.useGravity = true; r.mass = mass; });
		// Each arrow deals mindmg to maxdmg, has time 3 and maxcount 1. Ally and enemy copies
		// differ only in ttag, the tag they hit.
		Add<Arrow>(go, a => { a.ttag = ttag; a.time = 3; a.mindmg = mindmg; a.maxdmg = maxdmg; a.maxcount = 1; a.explosion = explosive; });
		if (explosive)
		{
			var blast = Sphere("Blast", 2);
			// The blast's collider starts disabled and the blast is parented to the missile. It
			// travels with the bolt until it is switched on.
			blast.GetComponent<SphereCollider>().enabled = false;
			Add<DamageAura>(blast, a => { a.isberserker = true; a.tagg = ttag; });
			blast.transform.parent = go.transform;
		}
		return go;
	}

	static GameObject Pickup(string res)
	{
		var go = Host.Prefab(res);
		Add<SpriteRenderer>(go);
		Add<Rigidbody>(go, r => r.useGravity = true);
		Add<BoxCollider>(go, b => b.size = new Vector3(0.6f, 0.6f, 0.6f));
		// res is also the prefab's name, so a pickup's object name and its resource name match.
		Add<StonePickup>(go, p => { p.res = res; p.sfx = new[] { Clip }; });
		return go;
	}

	/// <summary>A fighter prefab: Unit for allies, EnemyUnit for enemies; kind indexes Kinds.</summary>
	static GameObject Fighter(int kind, bool ally, GameObject soul, GameObject arrow, GameObject bolt)
	{
		// The opposing tag, used as the target of the rage aura.
		string other = ally ? "Enemy" : "Ally";
		// Ally prefabs are named after the kind, such as "Archer". Enemy prefabs get "Enemy " plus
		// the lower-case kind, such as "Enemy archer".
		var go = Host.Prefab(ally ? Kinds[kind] : "Enemy " + Kinds[kind].ToLower());
		go.tag = ally ? "Ally" : "Enemy";
		go.layer = ally ? AllyLayer : EnemyLayer;
		Add<BoxCollider>(go, b => b.size = new Vector3(2, 3, 1));
		Add<Rigidbody>(go);
		Add<Animator>(go);
		var hp = Make("hp", go.transform, 0, 2, 0);
		Add<SpriteRenderer>(hp);
		var hpbg = Make("hpbg", go.transform, 0, 2, 0);
		Add<SpriteRenderer>(hpbg);
		// Unit and EnemyUnit are filled through the same reflection calls, so both must declare
		// every field named below.
		Component script = ally ? Add<Unit>(go) : (Component)Add<EnemyUnit>(go);
		// isDefender is cleared before the kind's own flag is set. For kind 2 it is then set back
		// to true.
		Inspect(script, "isDefender", false);
		Inspect(script, Flags[kind], true);
		// Kinds 1 and 3, Archer and Mage, attack every 2 seconds; the rest every second.
		bool ranged = kind == 1 || kind == 3;
		Inspect(script, "speed", 2f);
		Inspect(script, "attacktime", ranged ? 2f : 1f);
		Inspect(script, "masks", (LayerMask)(1 << (ally ? EnemyLayer : AllyLayer)));
		Inspect(script, "masks2", (LayerMask)(1 << (ally ? EnemyLayer : AllyLayer)));
		Inspect(script, "hp", hp);
		Inspect(script, "hpbg", hpbg);
		// Only the Mage, kind 3, shoots the explosive bolt.
		Inspect(script, "arrowobj", kind == 3 ? bolt : arrow);
		Inspect(script, "arrow", Clip);
		Inspect(script, "combatsound", new[] { Clip });
		Inspect(script, "ability", Clip);
		// Each fighter gets its own floating-text, effect and aura prefabs, so all 14 fighters
		// hold separate copies.
		Inspect(script, "damagetext", FloatingText("Damage text", Color.red));
		Inspect(script, "healtxt", FloatingText("Heal text", Color.green));
		Inspect(script, "damagefx", Effect("Blood", 1));
		Inspect(script, "healobj", Effect("Heal fx", 1));
		Inspect(script, "abilitytxt", AbilityText());
		// Holy light acts on the fighter's own side's tag, while Rage acts on the opposing tag.
		Inspect(script, "SphereDmg", Aura("Holy light", "ispaladin", go.tag));
		Inspect(script, "SphereDmg2", Aura("Rage", "isberserker", other));
		Inspect(script, "soul", soul);
		return go;
	}

	static GameObject AbilityText()
	{
		var go = Effect("Ability text", 1);
		Add<TextMesh>(go, t => t.text = "Ability!");
		Add<FaceCam>(go);
		return go;
	}

	static void BuildStart()
	{
		var canvas = Make("Canvas");
		// The language buttons call ChooseLang methods, and the three link buttons below call the
		// methods of the URLS component.
		var lang = Add<ChooseLang>(Make("Language chooser", canvas.transform));
		Btn("English", canvas.transform, lang.English);
		Btn("Russian", canvas.transform, lang.Russian);
		var urls = Add<URLS>(Make("Links", canvas.transform));
		Btn("Twitter", canvas.transform, urls.Twitter);
		Btn("VK", canvas.transform, urls.VK);
		Btn("Facebook", canvas.transform, urls.Facebook);
		var mobs = new[] { "Knight", "Wolf", "Goblin" }.Select(n =>
		{
			// Three backdrop prefabs, each removed after 30 seconds. They drift at -2 along x once
			// spawned.
			var mob = Effect("Backdrop " + n.ToLower(), 30);
			Add<Animator>(mob);
			Add<Rigidbody>(mob, r => r.velocity = new Vector3(-2, 0, 0));
			return mob;
		}).ToArray();
		// The spawner stands at x = 20 and is given the three backdrop prefabs with a rotation of
		// -90.
		Add<Spawning>(Make("Spawning", null, 20, 0, 0), s => { s.mobs = mobs; s.rotation = -90; });
	}

	static void BuildArena()
	{
		// The world.
		var cameraObject = Make("Main Camera", null, -10, 0, 4);
		// The MainCamera tag is what Camera.main searches for. FireStorm, MagicManager, Tutorial,
		// TreeSpawn and Cam all live on this object, and later UI wiring binds to them.
		cameraObject.tag = "MainCamera";
		Add<Camera>(cameraObject);
		var fireStorm = Add<FireStorm>(cameraObject);
		var magic = Add<MagicManager>(cameraObject);
		var tutorial = Add<Tutorial>(cameraObject);
		var treeSpawn = Add<TreeSpawn>(cameraObject);
		var cam = Add<Cam>(cameraObject);

		// Ground collider 400 by 100, with its top at y = -1.5 under the objects placed at y = 0.
		Add<BoxCollider>(Make("Terrain", null, 0, -2, 0), b => b.size = new Vector3(400, 1, 100));
		var cave = Make("Cave", null, -45, 0, -10.5f);
		cave.layer = IgnoreRaycast;
		// Cave and Refund are trigger volumes on layer 2. Only Refund carries a script.
		Add<BoxCollider>(cave, b => { b.size = new Vector3(2, 4, 4); b.isTrigger = true; });
		var refund = Make("Refund", null, 44, 0, -6.75f);
		refund.layer = IgnoreRaycast;
		Add<BoxCollider>(refund, b => { b.size = new Vector3(4, 4, 20); b.isTrigger = true; });
		Add<Refund>(refund);

		// One soul prefab is handed to every fighter.
		var soul = Host.Prefab("Soul");
		Add<SphereCollider>(soul);
		Add<Soulcollect>(soul);
		// Stone appears twice in the worker's resource list.
		var pickups = new[] { "Stone", "Iron", "Wood", "Stone", "Slot1", "Slot2", "Slot3", "Slot4" }.Select(Pickup).ToArray();
		var tree = Host.Prefab("Tree");
		Add<BoxCollider>(tree, b => b.size = new Vector3(1.5f, 6, 1.5f));
		Add<Animator>(tree);
		Add<TreeCut>(tree, t => { t.sfx = new[] { Clip }; t.death = new[] { Clip }; t.leafs = Effect("Leaves", 1, true); t.wood = Pickup("Wood"); });
		treeSpawn.trees = new[] { tree };
		treeSpawn.spawn = true;

		// Each side gets its own arrow and bolt prefabs, because ttag fixes the tag a missile
		// damages: ally missiles hit "Enemy", enemy missiles hit "Ally".
		GameObject allyArrow = Missile("Arrow", "Enemy", 8, 13, 0.8f), allyBolt = Missile("Bolt", "Enemy", 5, 10, 0.8f, true);
		GameObject enemyArrow = Missile("Arrow", "Ally", 8, 13, 0.8f), enemyBolt = Missile("Bolt", "Ally", 5, 10, 0.8f, true);
		// The allies list follows Kinds order at indexes 0 to 6, and the worker is appended at
		// index 7 before the list becomes UI.unit.
		var allies = Enumerable.Range(0, 7).Select(k => Fighter(k, true, soul, allyArrow, allyBolt)).ToList();
		var enemies = Enumerable.Range(0, 7).Select(k => Fighter(k, false, soul, enemyArrow, enemyBolt)).ToArray();
		var worker = Host.Prefab("Worker");
		Add<Rigidbody>(worker);
		Add<Animator>(worker);
		Add<Worker>(worker, w => w.res = pickups);
		var workerBody = Make("Worker", worker.transform);
		workerBody.tag = "Ally";
		// The tagged collider sits on a child named Worker, not on the worker root, which has only
		// a Rigidbody.
		Add<BoxCollider>(workerBody, b => b.size = new Vector3(1, 3, 1));
		allies.Add(worker);

		var cure = Sphere("Cure", 3);
		// Cure is a healing trigger of radius 3, tagged Ally and removed after 5 seconds. Sabotage
		// is an exploding damage trigger of radius 1. Hurricane lasts 25 seconds.
		Add<HealingAura>(cure, h => h.tag = "Ally");
		Add<Remove>(cure, r => r.time = 5);
		var sabotage = Sphere("Sabotage", 1);
		Add<DamageAura>(sabotage, d => d.isexplosion = true);
		var hurricane = Sphere("Hurricane", 1.5f);
		Add<Tornado>(hurricane);
		Add<Remove>(hurricane, r => r.time = 25);

		// The user interface.
		var canvas = Make("Canvas");
		var hud = Make("Buttons", canvas.transform);
		// Panels made with no parent are roots. Of these, only Main menu and Greetings start
		// active.
		var pausePanel = Panel("Pause", null, false);
		var settings = Panel("Settings", null, false);
		var mainMenu = Panel("Main menu", null, true);
		var tutorialCanvas = Panel("TutorialCanvas", null, false);
		var victory = Panel("Victory", null, false);
		var defeat = Panel("Defeat", null, false);
		var defeatMenu = Panel("Defeat menu", null, false);
		var book = Panel("Book", null, false);
		var greetings = Panel("Greetings", null, true);
		var castleAlert = Panel("Castle alert", canvas.transform, false);
		Label("Castle alert text", castleAlert.transform, "The castle is under attack!");
		Label("Victory text", victory.transform, "Victory!");
		Label("Defeat text", defeat.transform, "Defeat!");
		Add<Greetings>(greetings);
		Add<Language>(Label("Greetings text", greetings.transform).gameObject, l => { l.english = "Welcome, lord!"; l.russian = "Добро пожаловать, лорд!"; });
		Add<Language>(Label("Title", canvas.transform).gameObject, l => { l.english = "Castle defence"; l.russian = "Оборона замка"; });
		Add<Language>(Label("Begin label", mainMenu.transform).gameObject, l => { l.english = "Begin"; l.russian = "Начать"; });

		var manager = Make("Game manager");
		var menu = Add<MainMenu>(manager);
		// Pause gets the pause panel and the HUD root, so it can switch between the two.
		var pause = Add<Pause>(manager, p => { p.pause = pausePanel; p.buttons = hud; });
		var time = Add<TimeManagement>(manager);
		var quality = Add<Quality>(manager);
		var reload = Add<Reload>(manager);
		// Spells will place the hurricane at (-28, 0, -6.75).
		var spells = Add<Spells>(manager, s => { s.hurricane = hurricane; s.hurpos = new Vector3(-28, 0, -6.75f); });
		var builder = Add<BuildingManager>(manager);
		var music = Make("Background music");
		Add<AudioSource>(music);
		Add<MusicVolume>(music);
		var ambience = Make("Ambience");
		Add<AudioSource>(ambience);
		Add<SetSound>(ambience);
		var snow = Make("Snow");
		Add<ParticleSystem>(snow);
		Add<ParticleTime>(snow);

		var timer = Label("Timer", canvas.transform);
		Add<Timer>(timer.gameObject);
		var waveText = Label("Wave", canvas.transform, "Wave!");
		// The wave label starts disabled, so show leaves it out until something enables it.
		waveText.enabled = false;
		var spawner = Make("Spawner", null, 37, 0, -6.75f);
		// AISpawn receives all seven enemy prefabs, the timer object, a rotation of -90, and the
		// victory panel, canvas and wave label.
		Add<AISpawn>(spawner, a => { a.unit = enemies; a.timer = timer.gameObject; a.rot = -90; a.victory = victory; a.canv = canvas; a.txt = waveText; });
		var warehouse = Make("Warehouse", null, -31, 0, -10.5f);
		// The UI script spawns allies from the eight-prefab array, with workers at (-33, 0, -10.5)
		// rotated 90.
		var ui = Add<UI>(warehouse, u => { u.unit = allies.ToArray(); u.workerspawn = new Vector3(-33, 0, -10.5f); u.rot = 90; u.spawner = spawner; });

		// The castle, with its health bars.
		var castle = Make("Castle", null, -31, 2.9f, -6.75f);
		// The castle is tagged Ally and set on layer 8, so enemy masks (1 << 8) find it like any
		// ally.
		castle.tag = "Ally";
		castle.layer = AllyLayer;
		Add<BoxCollider>(castle, b => b.size = new Vector3(4, 6, 4));
		Add<MeshFilter>(castle, m => m.mesh = new Mesh("castle1"));
		// The hp bars are parented to the castle but placed at world coordinates 3.6 above the
		// castle's y of 2.9.
		var castleHp = Make("Castle hp", castle.transform, -31, 6.5f, -6.75f);
		var castleHpbg = Make("Castle hpbg", castle.transform, -31, 6.5f, -6.75f);
		Add<Castle>(castle, c =>
		{
			c.castle2 = new Mesh("castle2"); c.castle3 = new Mesh("castle3");
			c.hp = castleHp; c.hpbg = castleHpbg; c.canvas = castleAlert;
			// Castle arrows deal 15 to 25 and target layer 9 only (mask 512), firing once a
			// second.
			c.arrowobj = Missile("Castle arrow", "Enemy", 15, 25, 0.5f); c.arrow = Clip; c.masks2 = 1 << EnemyLayer; c.attacktime = 1;
			c.fx = Effect("Explosion", 2); c.explosion = Clip; c.defeatcanvas = defeat; c.canvass = defeatMenu;
			c.damagetext = FloatingText("Damage text", Color.red);
		});

		// Recruiting, with the price labels and the buttons that allow them.
		void Recruit(string name, Action spawn, string res1, int c1, string res2, int c2, string res3 = null, int c3 = 0, bool castleButton = false)
		{
			// The second resource is shown only when it differs from the first, and the third only
			// when given. Worker reads "3 Wood, 2 Stone, 2 Iron"; Archer reads just "1 Bows".
			var price = Label(name + " price", hud.transform, $"{c1} {res1}" + (res2 != res1 ? $", {c2} {res2}" : "") + (res3 != null ? $", {c3} {res3}" : ""));
			// ResText is told only the first resource and its count.
			var resText = Add<ResText>(price.gameObject, r => { r.res = res1; r.rescount = c1; });
			// A click runs the spawn action first and then refreshes the price label.
			var button = Btn(name, hud.transform, spawn, resText.upd);
			Add<ButtonAllow>(button.gameObject, a =>
			{
				a.btn = button; a.res1 = res1; a.res1c = c1; a.res2 = res2; a.res2c = c2;
				// worker is true exactly when a third resource is given, which here is only the
				// Worker button. castle is true only for Upgrade.
				a.res3 = res3; a.res3c = c3; a.worker = res3 != null; a.castle = castleButton;
			});
		}
		var castleScript = castle.GetComponent<Castle>();
		Recruit("Worker", ui.SpawnWorker, "Wood", 3, "Stone", 2, "Iron", 2);
		Recruit("Archer", ui.SpawnArcher, "Bows", 1, "Bows", 1);
		Recruit("Defender", ui.SpawnDefender, "Shields", 2, "Shields", 2);
		Recruit("Mage", ui.SpawnMage, "Wands", 1, "Bows", 1);
		Recruit("Barbarian", ui.SpawnBarbarian, "Swords", 2, "Swords", 2);
		Recruit("Paladin", ui.SpawnPaladin, "Wands", 1, "Shields", 1);
		Recruit("Killer", ui.SpawnKiller, "Swords", 1, "Shields", 1);
		Recruit("Repair", castleScript.Repair, "Stone", 1, "Stone", 1);
		// The castle's Updrade method is bound here under the button name Upgrade. Its label reads
		// "4 Wood, 7 Stone".
		Recruit("Upgrade", castleScript.Updrade, "Wood", 4, "Stone", 7, castleButton: true);

		// Buildings: three kinds of spot, offered for three seconds.
		GameObject Spot(int n) => Panel("Spot " + n, hud.transform, false);
		// Fourteen hidden spot panels. Spots 1 to 8 are for forges, 9 to 11 for towers, and 12 to
		// 14 for sawmills.
		var spots = Enumerable.Range(1, 14).Select(Spot).ToArray();
		builder.smithbuttons = spots.Take(8).ToArray();
		builder.magebuttons = spots.Skip(8).Take(3).ToArray();
		builder.sawmillbuttons = spots.Skip(11).ToArray();
		// Spot i sits at x = -28 + 3i, from -28 for the first to 11 for the fourteenth. Its smoke
		// position is the same point raised to y = 2.
		builder.positions = Enumerable.Range(0, 14).Select(i => new Vector3(-28 + 3 * i, 0, 2)).ToArray();
		builder.fxpositions = builder.positions.Select(p => new Vector3(p.x, 2, p.z)).ToArray();
		// Building prefabs are ordered forge, tower, sawmill, matching the three spot groups.
		builder.buildings = new[] { "Forge building", "Tower building", "Sawmill building" }.Select(n =>
		{
			var b = Host.Prefab(n);
			Add<MeshFilter>(b, m => m.mesh = new Mesh(n));
			return b;
		}).ToArray();
		builder.fx = Effect("Smoke", 2);
		Action[] places = { builder.Place1, builder.Place2, builder.Place3, builder.Place4, builder.Place5, builder.Place6, builder.Place7,
			builder.Place8, builder.Place9, builder.Place10, builder.Place11, builder.Place12, builder.Place13, builder.Place14 };
		// Spot i's button calls the Place method of the same index. The places array must stay in
		// step with the spots array.
		for (int i = 0; i < 14; i++) Add<Button>(spots[i]).onClick.Add(places[i]);
		Btn("Build Forge", hud.transform, builder.BuildForge);
		Btn("Build Tower", hud.transform, builder.BuildTower);
		Btn("Build Sawmill", hud.transform, builder.BuildSawmill);

		// The smith and his four forges, the mage tower.
		var smith = Make("Smith", null, -25, 0, 2);
		Add<Animator>(smith);
		Add<AudioSource>(smith);
		// The smith's sparks are a child object placed 1 above the smith.
		var smithScript = Add<Smith>(smith, s => s.part = Make("Smith sparks", smith.transform, -25, 1, 2));
		smithScript.frg = Enumerable.Range(1, 4).Select(n =>
		{
			var panel = Make("Forge " + n, hud.transform);
			var forge = Add<Forge>(panel, f => f.animator = smith);
			Inspect(forge, "CircleImage", Add<Image>(Make("Forge circle " + n, panel.transform)));
			Inspect(forge, "start", new Color(1, 0, 0, 1));
			Inspect(forge, "end", Color.green);
			string[] items = { "Swords", "Shields", "Bows", "Wands" };
			// The item's index plus one is passed to SetResource: Swords 1, Shields 2, Bows 3,
			// Wands 4. The smith's Work runs after it.
			var buttons = items.Select((item, i) => Btn($"{item} {n}", panel.transform, () => forge.SetResource(i + 1), smithScript.Work)).ToArray();
			// btn to btn4 follow the items order, Swords to Wands.
			forge.btn = buttons[0]; forge.btn2 = buttons[1]; forge.btn3 = buttons[2]; forge.btn4 = buttons[3];
			Btn("Cancel " + n, panel.transform, forge.Cancel);
			return forge;
		}).ToArray();
		var towerPanel = Make("Mage tower", hud.transform);
		var tower = Add<MageTower>(towerPanel, m =>
		{
			// The tower icons are ordered none, stone, iron, wood.
			m.icons = Sprites("none", "stone", "iron", "wood");
			m.img = Add<Image>(Make("Tower price", towerPanel.transform));
			m.part = Make("Tower glow", towerPanel.transform);
		});
		Inspect(tower, "CircleImage", Add<Image>(Make("Tower circle", towerPanel.transform)));
		Inspect(tower, "end", new Color(0.5f, 0, 1, 1));
		tower.btn = Btn("Convert", towerPanel.transform, tower.SetResource);
		for (int slot = 1; slot <= 2; slot++)
		{
			int s = slot;
			var image = Add<Image>(Make("Craft slot " + s, hud.transform));
			// Two craft slots numbered 1 and 2. Each icon list runs empty, sword, shield, bow,
			// wand.
			Add<CraftSlot>(image.gameObject, c => { c.slot = s; c.icon = Sprites("empty", "sword", "shield", "bow", "wand"); });
		}

		// Stock displays.
		foreach (var pref in new[] { "Wood", "Stone", "Iron", "Magic", "Swords", "Shields", "Bows", "Wands", "Units", "Enemies", "Workers", "Level", "MaxLevel" })
			Add<Statdisplay>(Label("Stat " + pref, canvas.transform).gameObject, d => d.pref = pref);
		// Glyph labels watch Slot1 to Slot4, the same names as the slot pickups.
		for (int slot = 1; slot <= 4; slot++)
		{
			string name = "Slot" + slot;
			Add<Glyphs>(Label("Glyph " + name, canvas.transform).gameObject, g => g.slot = name);
		}
		var scrollbar = Make("Scrollbar", canvas.transform);
		Add<Scrollbar>(scrollbar);
		var circle = Add<BindCircleForImage>(scrollbar);
		// The scrollbar's circle image blends from red to green.
		Inspect(circle, "CircleImage", Add<Image>(Make("Scrollbar circle", scrollbar.transform)));
		Inspect(circle, "start", Color.red);
		Inspect(circle, "end", Color.green);

		// Spells, the side menu that holds them, pause and time.
		var spellHint = Panel("Spell hint", canvas.transform, false);
		Label("Spell hint text", spellHint.transform, "Choose a unit");
		magic.cure = cure;
		magic.sabotage = sabotage;
		magic.text = spellHint;
		var side = Make("Side menu panel", canvas.transform);
		// Cure and Sabotage also show the "Choose a unit" hint when clicked.
		var sideButtons = new[]
		{
			Btn("Open book", side.transform, () => book.SetActive(true)),
			Btn("Settings", side.transform, () => settings.SetActive(true)),
			Btn("Cure", side.transform, magic.Cure, () => spellHint.SetActive(true)),
			Btn("Sabotage", side.transform, magic.Sabotage, () => spellHint.SetActive(true)),
			Btn("Tornado", side.transform, spells.Tornado),
			Btn("Gift", side.transform, treeSpawn.Gift),
			Btn("FireStorm", side.transform, fireStorm.Activation),
			Btn("Off", side.transform, time.Off),
		};
		// Trnslt gets the eight side buttons' transforms in the order listed above, plus the Cam
		// script.
		var trnslt = Add<Trnslt>(side, t => { t.buttons = sideButtons.Select(b => b.transform).ToArray(); t.camscript = cam; });
		Btn("Side menu", hud.transform, trnslt.trnsl);
		Btn("Close", side.transform, trnslt.close);
		Btn("On", hud.transform, time.On);
		Btn("Unpause", pausePanel.transform, pause.Unpause);
		Btn("Menu", pausePanel.transform, menu.Menu);
		Btn("Begin", mainMenu.transform, menu.Begin, tutorial.Tut, () => mainMenu.SetActive(false));
		Btn("Exit", mainMenu.transform, menu.Exit);
		// Victory and defeat both offer a Restart button bound to the same reload method.
		Btn("Restart", victory.transform, reload.restart);
		Btn("Restart", defeatMenu.transform, reload.restart);

		// Settings.
		Slider Slide(string name, string flag, Func<SliderScript, Action<float>> change)
		{
			var slider = Add<Slider>(Make(name, settings.transform));
			var script = Add<SliderScript>(slider.gameObject);
			// The flag chooses which setting this SliderScript handles. The matching method of the
			// same script is added as the slider's listener.
			Inspect(script, flag, true);
			slider.onValueChanged.Add(change(script));
			return slider;
		}
		Slide("Quality", "isQuality", s => s.ChangeQuality);
		Slide("AA", "isAA", s => s.ChangeAA);
		Slide("Music", "isMusic", s => s.ChangeMusic);
		Slide("Sound", "isSound", s => s.ChangeSound);
		Btn("Quality+", settings.transform, quality.IncreaseQuality);
		Btn("Quality-", settings.transform, quality.DecreaseQuality);
		Btn("Close settings", settings.transform, () => settings.SetActive(false));

		// The book of units.
		Add<Book>(book, b =>
		{
			b.maxamount = 6;
			b.img = Add<Image>(Make("Book image", book.transform));
			b.headerobj = Label("Book header", book.transform);
			b.textobj = Label("Book text", book.transform);
			b.abilityobj = Label("Book ability", book.transform);
			// Headers, texts, abilities and images are parallel arrays in Kinds order. Book pages
			// index them together.
			b.header = Kinds;
			b.rusheader = Russian;
			b.text = Kinds.Select(k => $"About the {k.ToLower()}.").ToArray();
			b.rustext = Russian.Select(k => $"Описание: {k.ToLower()}.").ToArray();
			b.engability = Kinds.Select(k => $"Ability of the {k.ToLower()}.").ToArray();
			b.rusability = Russian.Select(k => $"Умение: {k.ToLower()}.").ToArray();
			b.images = Sprites(Kinds);
		});
		var bookScript = book.GetComponent<Book>();
		Btn("Next", book.transform, bookScript.Next);
		Btn("Previous", book.transform, bookScript.Previous);
		Btn("Close book", book.transform, () => book.SetActive(false));

		// The tutorial: ten steps in each language; four, seven and eight come from the game itself.
		tutorial.english = Enumerable.Range(0, 10).Select(i => $"Tutorial text {i}.").ToArray();
		tutorial.russian = Enumerable.Range(0, 10).Select(i => $"Текст обучения {i}.").ToArray();
		tutorial.englishheaders = Enumerable.Range(0, 10).Select(i => $"Step {i}").ToArray();
		tutorial.russianheaders = Enumerable.Range(0, 10).Select(i => $"Шаг {i}").ToArray();
		tutorial.header = Label("Tutorial header", tutorialCanvas.transform);
		tutorial.txt = Label("Tutorial text", tutorialCanvas.transform);
		tutorial.camscript = cam;
		tutorial.castle = warehouse;
		tutorial.warehouse = warehouse;
		tutorial.spawner = spawner;
		tutorial.TutorialCanvas = tutorialCanvas;
		// Nine stage flags, next to ten texts and headers per language.
		tutorial.stages = new bool[9];
		// OK turns time back on and then hides the tutorial canvas.
		tutorial.btn = Btn("OK", tutorialCanvas.transform, time.On, () => tutorialCanvas.SetActive(false)).gameObject;
		Btn("one", tutorialCanvas.transform, tutorial.one);
		Btn("two", tutorialCanvas.transform, tutorial.two);
		Btn("three", tutorialCanvas.transform, tutorial.three);
		Btn("five", tutorialCanvas.transform, tutorial.five);
		Btn("six", tutorialCanvas.transform, tutorial.six);
		Btn("nine", tutorialCanvas.transform, tutorial.nine);
	}
}
