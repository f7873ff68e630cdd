/*
 * Builds the menu and game scenes in code and registers them by build index, Menu as 0 and Game as
 * 1. Register has to run before the first scene load: it makes the shared prefabs once and adds
 * the builders in that order. Each builder creates objects with Node, Label and Wire and sets the
 * scripts' public fields directly, so the scripts' references to each other exist before any
 * Awake. Prefabs are skipped by scene loads and never wake, so they keep the field values that the
 * builders hand out and Instantiate copies.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// What the game's two scenes hold, built in code: scene 0 is the menu, scene 1 the game. Art is
/// left out; sprites are blank.
/// </summary>
public static class Scenes
{
    static GameObject[] abilities, repeatables;
    static GameObject plusPoint;

    /// <summary>
    /// Indexed by ability id, three per type in subtype order: id 4 is type 1, subtype 1, and takes
    /// 8.
    /// </summary>
    static readonly float[] arguments = { 5, 2, 0.95f, 20, 8, 0.85f, 50, 15, 0.75f };
    /// <summary>
    /// Hit texts go by type and effect texts by subtype, and a shop entry joins the two, so id 5
    /// reads "Every 3rd hit: speed -".
    /// </summary>
    static readonly string[] engHits = { "Every hit: ", "Every 3rd hit: ", "Every 5th hit: " };
    static readonly string[] ruHits = { "Каждое попадание: ", "Каждое 3-е попадание: ", "Каждое 5-е попадание: " };
    static readonly string[] engEffects = { "coins +", "score +", "speed -" };
    static readonly string[] ruEffects = { "монеты +", "очки +", "скорость -" };

    /// <summary>Makes the prefabs and registers the scene builders, once.</summary>
    public static void Register()
    {
        // A second call returns here, so the builders stay at indexes 0 and 1 and no second set of
        // prefabs is made.
        if (SceneManager.builders.Count > 0) return;
        abilities = Enumerable.Range(0, 9).Select(AbilityPrefab).ToArray();
        repeatables = Enumerable.Range(0, 2).Select(RepeatablePrefab).ToArray();
        plusPoint = new GameObject("PlusPoint") { prefab = true };
        plusPoint.AddComponent<PlusPoint>();
        SceneManager.builders.Add(Menu);
        SceneManager.builders.Add(Game);
    }

    static GameObject AbilityPrefab(int id)
    {
        var go = new GameObject("Ability" + id) { prefab = true, tag = "Ability" };
        var ability = go.AddComponent<Ability>();
        ability.id = id;
        ability.type = id / 3;
        ability.subtype = id % 3;
        ability.argument = arguments[id];
        ability.cdText = Label("cdText", go);
        return go;
    }

    static GameObject RepeatablePrefab(int subtype)
    {
        // The card is made as a scene object and flagged afterwards. Only its root needs the flag,
        // because live checks the root.
        var quest = QuestCard("Repeatable" + subtype, null, false, 0, 0);
        quest.gameObject.prefab = true;
        quest.gameObject.AddComponent<Repeatable>().subtype = subtype;
        return quest.gameObject;
    }

    static void Menu()
    {
        Node("CheckForClear").AddComponent<CheckForClear>();
        Node("LocalizationManager").AddComponent<LocalizationManager>();
        Localized(Label("Title", null), "Tap when the needle is close to the block", "Жми, когда стрелка рядом с блоком");
        // Type, scene and panel go to ButtonSystem unchanged. The tests show that Play, with type
        // 0 and scene 1, opens the game scene.
        MenuButton("Play", null, 0, 1);
        MenuButton("Reset", null, 3);
        MenuButton("Quit", null, 1);
        // The Language button carries two ButtonSystems and two listeners, which run in the order
        // added. Type 4 runs first, then this one, whose default fields match the game scene's
        // Menu button (type 0, scene 0).
        var reload = MenuButton("Language", null, 4).AddComponent<ButtonSystem>();
        reload.gameObject.GetComponent<Button>().onClick.AddListener(reload.Click);

        var ad = Node("Ad");
        Wire(ad, ad.AddComponent<ADbutton>().Click);

        var manager = Node("Quests").AddComponent<QuestManager>();
        manager.timer = Label("QuestTimer", null);
        manager.coins = Label("Coins", null);
        manager.allQuests = repeatables;
        string[] eng = { "Unlock an ability", "Activate an ability", "Watch a video" };
        string[] ru = { "Разблокируй способность", "Активируй способность", "Посмотри видео" };
        // Four one-time cards sit under the manager, with ids 0 to 3, each defaulted with reward
        // 50. Card 3 gets no localized text here, only its two blank sprites.
        for (int id = 0; id < 4; id++) {
            var quest = QuestCard("Quest" + id, manager.gameObject, true, id, 50);
            if (id < 3) Localized(quest.questText, eng[id], ru[id]);
            switch (id) {
                case 0: quest.gameObject.AddComponent<Quest0>(); break;
                case 1: quest.gameObject.AddComponent<Quest1>(); break;
                case 2: quest.gameObject.AddComponent<Quest2>(); break;
                case 3:
                    var page = quest.gameObject.AddComponent<Quest3>();
                    page.vkIMG = new Sprite();
                    page.fbIMG = new Sprite();
                    break;
            }
        }

        var panel = Node("ShopPanel");
        var shop = panel.AddComponent<Shop>();
        // Shop, outside the panel, passes show true; CloseShop, inside it, passes false. Both are
        // type 2 with the panel.
        MenuButton("Shop", null, 2, 0, panel, true);
        MenuButton("CloseShop", panel, 2, 0, panel, false);
        var description = Label("Description", panel);
        for (int id = 0; id < 9; id++) {
            var entry = Node("Entry" + id, panel);
            entry.AddComponent<Image>();
            var item = entry.AddComponent<AbilityShop>();
            item.Ability = abilities[id];
            item.type = id / 3;
            // Cost rises by type: ids 0 to 2 cost 100, 3 to 5 cost 200 and 6 to 8 cost 300.
            item.Cost = 100 * (id / 3 + 1);
            item.Description = description;
            item.locked = Label("locked", entry, "locked").gameObject;
            item.ENGDescriptions = engHits[id / 3] + engEffects[id % 3];
            item.RUDescriptions = ruHits[id / 3] + ruEffects[id % 3];
            item.colorOn = new Color(0, 1, 0, 1);
            item.colorOff = new Color(1, 1, 1, 1);
            item.Shop = panel;
            Wire(entry, item.Click);
        }
        // The shared action button is a child of the panel and, like the panel, starts inactive,
        // so GameObject.Find misses it until both are shown.
        var shopButton = Node("ShopButton", panel);
        shop.ButText = shopButton.AddComponent<Text>();
        shop.but = Wire(shopButton, shopButton.AddComponent<ShopButton>().Click);
        shopButton.SetActive(false);
        panel.SetActive(false);
    }

    static void Game()
    {
        // The tag lets other code find this object with FindGameObjectsWithTag. Speed 100 and
        // delta 5 are the start values, and the tests expect -105 after the first tap and 110
        // after the second.
        var system = new GameObject("RotationSystem") { tag = "ScoreSystem" };
        var rotation = system.AddComponent<RotationControl>();
        rotation.speed = 100;
        rotation.delta = 5;
        rotation.ScoreText = Label("Score", system);
        rotation.PlusPoint = plusPoint;

        var all = Node("Abilities");
        all.AddComponent<Abilities>().AllAbilities = abilities;
        var tap = Node("Tap");
        var controls = tap.AddComponent<Controls>();
        controls.RotationSystem = system;
        controls.Abilities = all;
        Wire(tap, controls.Click);

        MenuButton("Menu", null, 0, 0);
        MenuButton("Restart", null, 0, 1);
    }

    /// <summary>
    /// A quest card is a Quest component with three labels and an icon, plus a Button on the card
    /// that calls quest.click. Its completionText starts localized as not done.
    /// </summary>
    static Quest QuestCard(string name, GameObject parent, bool defaulted, int id, int reward)
    {
        var card = Node(name, parent);
        var quest = card.AddComponent<Quest>();
        quest.defaulted = defaulted;
        quest.id = id;
        quest.reward = reward;
        quest.questText = Label("questText", card);
        quest.rewardText = Label("rewardText", card);
        quest.completionText = Localized(Label("completionText", card), "not done yet", "не выполнено").gameObject;
        quest.icon = Node("icon", card).AddComponent<Image>();
        Wire(card, quest.click);
        return quest;
    }

    /// <summary>
    /// With no parent the object is a scene root, which the next scene load destroys unless it is
    /// kept or is a prefab.
    /// </summary>
    static GameObject Node(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Node(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Text Localized(Text label, string eng, string ru)
    {
        var localized = label.gameObject.AddComponent<LocalizedText>();
        localized.eng = eng;
        localized.ru = ru;
        return label;
    }

    static Button Wire(GameObject go, UnityAction click)
    {
        var button = go.AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    /// <summary>
    /// scene goes to argument1, panel to argument4 and show to argument3. By default a button names
    /// scene 0 and no panel.
    /// </summary>
    static GameObject MenuButton(string name, GameObject parent, int type, int scene = 0, GameObject panel = null, bool show = false)
    {
        var go = Node(name, parent);
        var system = go.AddComponent<ButtonSystem>();
        system.type = type;
        system.argument1 = scene;
        system.argument4 = panel;
        system.argument3 = show;
        Wire(go, system.Click);
        return go;
    }
}
