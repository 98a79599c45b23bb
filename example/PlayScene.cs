/*
 * Builds the play scene in code. It creates objects, wires their components' public fields by hand
 * and leaves the results in static fields that Program reads to press buttons and print state.
 * Build makes the shared Money, Stats and Level first, then one Line per entry of products, then
 * the sales and level badges and the service buttons, so each later step can refer to objects made
 * earlier. Each line's costs and sizes grow with its index, and each saved value gets a key built
 * from the product name, which keeps one line's saved values apart from another's. Upgrade and
 * Badge set fields by name through reflection, so one helper serves several component classes that
 * declare the same field names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Groups the objects and components of one production line so BuildLine can wire them to each
/// other and Program can reach any of them by product name. texts lists the line's Text objects in
/// creation order, which is the order Show prints them.
/// </summary>
public class Line
{
    public string name;
    public GameObject root;
    public GameObject upgrades;
    public Storage storage;
    public AmountToProduce amount;
    public ProduceQuantity produce;
    public ProduceManager manager;
    public TruckActivation truck;
    public SellQuantity sellQuantity;
    public SellManager sellManager;
    public ProductAmountForStats sold;
    public AttributesSellPriceUpgrade priceUpgrade;
    public AttributesSellPriceIncreaseX10 bonusUpgrade;
    public AttributesStorageCapacityIncrease storageUpgrade;
    public AttributesTruckCapacity truckUpgrade;
    public AttributeText_TruckCapacity truckText;
    public BuyNewTechno unlock;
    public List<Text> texts = new List<Text>();
}

// Builds PlayScene in code, as the engine's scene loader would.
public static class PlayScene
{
    /// <summary>
    /// Order matters here: an entry's index i drives its prices and sizes in BuildLine. Mouse (i =
    /// 0) is the cheapest and the only line not locked at start, and pc (i = 9) has a price factor
    /// of 5^9 = 1953125. Build also looks each name up in lines to fill the Stats counters, so a
    /// renamed entry must be renamed there too.
    /// </summary>
    public static string[] products = { "mouse", "ram", "speakers", "powersupply", "harddrive", "screen", "cpu", "tablet", "cellphone", "pc" };
    public static Money money;
    public static Level level;
    public static Stats stats;
    /// <summary>
    /// Keyed by product name; Program looks up command words here.
    /// </summary>
    public static Dictionary<string, Line> lines;
    /// <summary>
    /// Holds the ten sales badges in products order, then the level badge; ShowStats prints them in
    /// this order.
    /// </summary>
    public static List<GameObject> badges;
    /// <summary>
    /// Holds the Stats Text objects in creation order for ShowStats; texts created with a null list
    /// stay out of it.
    /// </summary>
    public static List<Text> statsTexts;
    public static KongregateAPI kongregate;
    public static Reset reset;
    public static OpenFacebookScript facebook;
    public static kongPageLinkOpen kongLink;
    /// <summary>
    /// One template shared by every badge, handed to each one as its activation animation.
    /// </summary>
    static GameObject badgeAnimation;

    /// <summary>
    /// Program calls this before loading "PlayScene" by name, so the name is mapped to Build first.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["PlayScene"] = Build;
    }

    static void Build()
    {
        // Made before any component that saves or loads through ES2.
        new GameObject("ES2Init").AddComponent<ES2Init>();

        money = new GameObject("Money").AddComponent<Money>();
        // Ten dollars at start covers the mouse line's first amount purchase, which costs 5 * 5^0
        // = 5.
        money.money = 10;
        // The key under which the upgrade classes save money after each purchase.
        money.moneyEs2 = "mxzmain";
        // Listed nowhere; Show finds it as the first Text under the Money object.
        AddText(money.gameObject, "MoneyText", null);

        statsTexts = new List<Text>();
        stats = new GameObject("Stats").AddComponent<Stats>();
        stats.moneyEarnedES2 = "moneyEarned";
        stats.achievementsEarnedES2 = "achievements";
        stats.moneyEarnedText = AddText(stats.gameObject, "Profit", statsTexts);
        stats.achievementsText = AddText(stats.gameObject, "Achievements", statsTexts);
        stats.achievementsStatusText = AddText(stats.gameObject, "AchievementsStatus", statsTexts);
        stats.statsRichnesLevel = AddText(stats.gameObject, "TycoonLevel", statsTexts);

        level = new GameObject("Level").AddComponent<Level>();
        level.richnesScript = stats;
        level.ownSlider = level.gameObject.AddComponent<Slider>();
        level.ownText = AddText(level.gameObject, "LevelText", null);
        level.actualLevelES2 = "level";
        level.newRichnesToLevelUpES2 = "levelGoal";
        // From here on, Stats and Level hold the same Text object.
        stats.RichnesLevel = level.ownText;

        lines = new Dictionary<string, Line>();
        // The index is passed along so that each later line costs more and holds more.
        for (int i = 0; i < products.Length; i++)
        {
            lines[products[i]] = BuildLine(products[i], i);
        }
        // Each Stats counter is the sold component of the matching line; a name missing from lines
        // would throw KeyNotFoundException here.
        stats.mouse = lines["mouse"].sold;
        stats.ram = lines["ram"].sold;
        stats.Speakers = lines["speakers"].sold;
        stats.powerSupply = lines["powersupply"].sold;
        stats.hardDrive = lines["harddrive"].sold;
        stats.screen = lines["screen"].sold;
        stats.cpu = lines["cpu"].sold;
        stats.tablet = lines["tablet"].sold;
        stats.cellPhone = lines["cellphone"].sold;
        stats.pc = lines["pc"].sold;
        // The mouse counter's text goes into plugText. These ten texts are appended to statsTexts
        // after the four above, in products order.
        stats.plugText = AddText(stats.gameObject, "MouseSold", statsTexts);
        stats.ramText = AddText(stats.gameObject, "RamSold", statsTexts);
        stats.speakersText = AddText(stats.gameObject, "SpeakersSold", statsTexts);
        stats.powerSupplyText = AddText(stats.gameObject, "PowerSupplySold", statsTexts);
        stats.hardDriveText = AddText(stats.gameObject, "HardDriveSold", statsTexts);
        stats.screenText = AddText(stats.gameObject, "ScreenSold", statsTexts);
        stats.cpuText = AddText(stats.gameObject, "CpuSold", statsTexts);
        stats.tabletText = AddText(stats.gameObject, "TabletSold", statsTexts);
        stats.cellPhoneText = AddText(stats.gameObject, "CellPhoneSold", statsTexts);
        stats.pcText = AddText(stats.gameObject, "PcSold", statsTexts);

        // The badges' animation is a prefab: an object kept out of the scene that Instantiate copies.
        badgeAnimation = new GameObject("BadgeAnimation");
        // Set on the template, so each copy made from it carries the same value.
        badgeAnimation.AddComponent<destroy>().destroyTime = 2;
        Engine.objects.Remove(badgeAnimation);

        badges = new List<GameObject>();
        // Each sales badge has its own component class. The strings must match entries of
        // products, because Badge builds save keys and sprite names from them.
        Badge<BadgeUnitsSoldMouse>("mouse");
        Badge<BadgeUnitsSoldRam>("ram");
        Badge<BadgeUnitsSoldSpeakers>("speakers");
        Badge<BadgeUnitsSoldPowerSupply>("powersupply");
        Badge<BadgeUnitsSoldHardDrive>("harddrive");
        Badge<BadgeUnitsSoldScreen>("screen");
        Badge<BadgUnitsSoldCpu>("cpu");
        Badge<BadgeUnitsSoldTablet>("tablet");
        Badge<BadgeUnitsSoldCellPhone>("cellphone");
        Badge<BadgeUnitsSoldPc>("pc");
        // The level badge is built by hand because it also needs the Level script and has no
        // product picture. Without an "Image" child, ShowStats prints only its own sprite. It asks
        // for 2 where sales badges ask for 10.
        BadgeLevelUp levelBadge = new GameObject("level badge").AddComponent<BadgeLevelUp>();
        levelBadge.leveScript = level;
        levelBadge.statsScript = stats;
        levelBadge.badgeActivationAnimation = badgeAnimation;
        levelBadge.badgeActivationAnimationPlace = levelBadge.gameObject;
        levelBadge.statusBadgeES2 = "levelBadge";
        levelBadge.badgeAmount = 2;
        levelBadge.badgeAmountText = AddText(levelBadge.gameObject, "Text", null);
        levelBadge.ownSprite = levelBadge.gameObject.AddComponent<Image>();
        levelBadge.ownSprite.sprite = Blank("badge locked");
        levelBadge.ownSpriteReplace = Blank("badge unlocked");
        badges.Add(levelBadge.gameObject);

        kongregate = new GameObject("KongregateAPI").AddComponent<KongregateAPI>();
        KongSubmitScores scores = new GameObject("KongSubmitScores").AddComponent<KongSubmitScores>();
        // The score submitter gets the API's GameObject, not the component.
        scores.kongApiObject = kongregate.gameObject;
        scores.statsScript = stats;
        scores.levelScript = level;
        reset = new GameObject("ResetButton").AddComponent<Reset>();
        facebook = new GameObject("FacebookButton").AddComponent<OpenFacebookScript>();
        kongLink = new GameObject("KongButton").AddComponent<kongPageLinkOpen>();
    }

    /// <summary>
    /// Builds one line, with each amount scaled by its index i through price = 5^i. For speakers, i
    /// = 2 and price = 25, which gives: unlock 5000, amount 125, manager 1250, truck manager 2500,
    /// unit sell price 50, upgrades 500, 750, 625 and 500. It also gives storage 30 kg, unit weight
    /// 1.5 kg, truck 15 kg, production 9 s and selling 7 s.
    /// </summary>
    static Line BuildLine(string product, int i)
    {
        float price = (float)Math.Pow(5, i);
        Line line = new Line();
        line.name = product;
        line.root = new GameObject(product);
        line.upgrades = new GameObject(product + " upgrades");
        // Every line but the first starts hidden, root and upgrades alike. Its BuyNewTechno is
        // given both objects and a cost of 200 * price. For mouse, line.unlock stays null.
        if (i > 0)
        {
            line.root.SetActive(false);
            line.upgrades.SetActive(false);
            line.unlock = new GameObject(product + " unlock").AddComponent<BuyNewTechno>();
            line.unlock.cost = 200 * price;
            line.unlock.money = money;
            line.unlock.activationES2 = product + "Unlocked";
            line.unlock.hardToActivate = line.root;
            line.unlock.hardToActivateUpgrades = line.upgrades;
        }
        // The sold counter sits on the root, so it is inactive while the line is locked.
        line.sold = line.root.AddComponent<ProductAmountForStats>();
        line.sold.totalProductES2 = product + "Sold";

        // The order of the AddText calls here and below sets the order in which Show prints this
        // line's texts.
        line.storage = Child(line.root, "Storage").AddComponent<Storage>();
        line.storage.kg = AddText(line.storage.gameObject, "StoredKg", line.texts);
        line.storage.kgCapacity = AddText(line.storage.gameObject, "CapacityKg", line.texts);
        line.storage.productAmountText = AddText(line.storage.gameObject, "Units", line.texts);
        line.storage.storageSlider = line.storage.gameObject.AddComponent<Slider>();
        line.storage.storageCapacityKg = 10 * (i + 1);
        line.storage.storageCapacityKg_ES2 = product + "StorageCapacity";
        line.storage.ProductAmountES2 = product + "Units";
        line.storage.ProductAmountWeightKg = 0.5f * (i + 1);
        line.storage.truckcapacityKG = 5 * (i + 1);
        line.storage.truckcapacityKG_ES2 = product + "TruckCapacity";

        line.amount = Child(line.root, "AmountButton").AddComponent<AmountToProduce>();
        line.amount.amountES2 = product + "Amount";
        line.amount.textAmount = AddText(line.amount.gameObject, "Amount", line.texts);
        line.amount.money = money;
        line.amount.cost = 5 * price;
        line.amount.costES2 = product + "AmountCost";
        line.amount.costText = AddText(line.amount.gameObject, "AmountCost", line.texts);

        // One GameObject carries the produce Animator and serves as the light for both
        // AmountToProduce and ProduceQuantity; Program's Light reads the Animator on it.
        GameObject produceButton = Child(line.root, "ProduceButton");
        produceButton.AddComponent<Animator>();
        line.amount.buttonProduceLight = produceButton;
        // The manager is created before ProduceQuantity is set up so that produce.managerScript
        // can point at it; the reverse link is set further down.
        line.manager = Child(line.root, "ManagerButton").AddComponent<ProduceManager>();
        line.produce = produceButton.AddComponent<ProduceQuantity>();
        line.produce.amountToProduce = line.amount;
        line.produce.productTimeSeconds = 3 * (i + 1);
        line.produce.ownSlider = Child(produceButton, "ProduceBar").AddComponent<Slider>();
        line.produce.quantity = line.storage;
        line.produce.buttonProduceLight = produceButton;
        line.produce.managerScript = line.manager;
        // The seconds-left text sits under the production bar and is given that same slider.
        AddText(line.produce.ownSlider.gameObject, "SecondsLeft", line.texts).gameObject.AddComponent<ProgressBarSeconds>().ownSlider = line.produce.ownSlider;

        line.manager.produceScript = line.produce;
        line.manager.managerCost = 50 * price;
        line.manager.money = money;
        line.manager.ES2_ManagerActive = product + "Manager";
        line.manager.quantity = line.storage;
        line.manager.amountToProduce = line.amount;
        // Starts with the "for hire" sprite, while image2 holds the hired one; Show prints the
        // name of whichever sprite the Image carries.
        line.manager.gameObject.AddComponent<Image>().sprite = Blank("manager for hire");
        line.manager.image2 = Blank("manager hired");
        line.manager.produceButton = produceButton;

        // The sell button carries SellQuantity, TruckActivation and the Animator together, and
        // TruckActivation is handed the SellQuantity through SellScript.
        GameObject sellButton = Child(line.root, "SellButton");
        sellButton.AddComponent<Animator>();
        line.sellQuantity = sellButton.AddComponent<SellQuantity>();
        line.sellQuantity.increaseMoney = money;
        line.sellQuantity.unitSellPrice = 2 * price;
        line.sellQuantity.unitSellPrice_Es2 = product + "SellPrice";
        // This bonus fraction grows by 0.001 with each purchase of the bonus upgrade.
        line.sellQuantity.unitSellPriceIncreasePercentaje = 0.01f;
        line.sellQuantity.unitSellPriceIncreasePercentaje_ES2 = product + "SellBonus";
        line.sellQuantity.unitTimeToSellSeconds = 5 + i;
        line.truck = sellButton.AddComponent<TruckActivation>();
        line.truck.storageToReduce = line.storage;
        line.truck.increaseMoney = money;
        line.truck.SellScript = line.sellQuantity;
        line.truck.statsScript = stats;
        line.truck.ownProductAmountScript = line.sold;
        line.truck.ownSlider = Child(sellButton, "TruckBar").AddComponent<Slider>();
        line.truck.productsToSellText = AddText(sellButton, "TruckUnits", line.texts);
        line.truck.DeliveryPriceText = AddText(sellButton, "DeliveryPrice", line.texts);
        line.truck.buttonProduceLight = sellButton;

        line.sellManager = Child(line.root, "TruckManagerButton").AddComponent<SellManager>();
        line.sellManager.truck = line.truck;
        line.sellManager.managerCost = 100 * price;
        line.sellManager.money = money;
        line.sellManager.ES2_ManagerActive = product + "TruckManager";
        line.sellManager.gameObject.AddComponent<Image>().sprite = Blank("truck manager for hire");
        line.sellManager.image2 = Blank("truck manager hired");
        line.sellManager.sellButton = sellButton;
        AddText(line.sellManager.gameObject, "TruckManagerInfo", line.texts).gameObject.AddComponent<TruckManagerInfoText>().sellManagerScript = line.sellManager;

        // Each upgrade is told the name of the field through which it reaches its target. Both
        // price upgrades act on the SellQuantity, and the storage and truck upgrades both act on
        // the Storage.
        line.priceUpgrade = Upgrade<AttributesSellPriceUpgrade>(line, "SellPriceUpgrade", "sellPriceDiscountScript", line.sellQuantity, 20 * price);
        line.bonusUpgrade = Upgrade<AttributesSellPriceIncreaseX10>(line, "BonusUpgrade", "sellPriceDiscountScript", line.sellQuantity, 30 * price);
        line.storageUpgrade = Upgrade<AttributesStorageCapacityIncrease>(line, "StorageUpgrade", "StorageScript", line.storage, 25 * price);
        line.truckUpgrade = Upgrade<AttributesTruckCapacity>(line, "TruckUpgrade", "truckScript", line.storage, 20 * price);
        // The truck capacity text gets a "Warning" child as its warning sign.
        line.truckText = AddText(line.upgrades, "TruckCapacity", line.texts).gameObject.AddComponent<AttributeText_TruckCapacity>();
        line.truckText.truckCapacityScript = line.storage;
        line.truckText.warningSign = Child(line.truckText.gameObject, "Warning");
        AddText(line.upgrades, "ProductWeight", line.texts).gameObject.AddComponent<AttributesText_ProductWeightKG>().ProductWeightScript = line.storage;
        AddText(line.upgrades, "SellPrice", line.texts).gameObject.AddComponent<AttributesText_SellPrice>().sellPriceScript = line.sellQuantity;
        AddText(line.upgrades, "SellBonus", line.texts).gameObject.AddComponent<AttributesText_SellPriceX10>().sellPriceScript = line.sellQuantity;
        return line;
    }

    /// <summary>
    /// Makes one upgrade button under the line's upgrades object and fills its fields by name. T
    /// must declare public fields with each name used here; a missing one makes Set throw. Save
    /// keys join product, button name and suffix, as in "mouseStorageUpgradePrice" and
    /// "mouseStorageUpgradeCount".
    /// </summary>
    static T Upgrade<T>(Line line, string name, string targetField, Component target, float price) where T : Component, new()
    {
        GameObject button = Child(line.upgrades, name);
        // The Image comes first because the upgrade swaps this Image's sprite every frame.
        button.AddComponent<Image>();
        T upgrade = button.AddComponent<T>();
        // All fields are set right after AddComponent, before the component's Start runs, so Start
        // already sees basePriceUpgrade and the save keys.
        Set(upgrade, targetField, target);
        Set(upgrade, "moneyScript", money);
        Set(upgrade, "basePriceUpgrade", price);
        Set(upgrade, "priceText", AddText(button, name + "Price", line.texts));
        Set(upgrade, "newBasePriceES2", line.name + name + "Price");
        Set(upgrade, "statusES2", line.name + name + "Count");
        Set(upgrade, "statusText", AddText(button, name + "Count", line.texts));
        // The upgrade shows spriteColor while money falls short of its price and spriteBlack while
        // it covers it.
        Set(upgrade, "spriteColor", Blank(name + " color"));
        Set(upgrade, "spriteBlack", Blank(name + " black"));
        return upgrade;
    }

    // A sales badge: its own Image, a child "Image" with the product's, and a Text for the amount.
    static void Badge<T>(string product) where T : Component, new()
    {
        GameObject badge = new GameObject(product + " badge");
        Image own = badge.AddComponent<Image>();
        own.sprite = Blank("badge locked");
        Image productImage = Child(badge, "Image").AddComponent<Image>();
        productImage.sprite = Blank(product + " grey");
        Text label = AddText(badge, "Text", null);
        T script = badge.AddComponent<T>();
        Set(script, "statsScript", stats);
        Set(script, "badgeActivationAnimation", badgeAnimation);
        Set(script, "badgeActivationAnimationPlace", badge);
        Set(script, "statusBadgeES2", product + "Badge");
        // Sales badges ask for 10.
        Set(script, "badgeAmount", 10);
        Set(script, "ownSpriteReplace", Blank("badge unlocked"));
        Set(script, "productSpriteReplace", Blank(product + " color"));
        // Only badge classes that declare a public ownSprite field receive the two Images and the
        // Text. The Set calls above need their fields on every T.
        if (typeof(T).GetField("ownSprite") != null)
        {
            Set(script, "ownSprite", own);
            Set(script, "productSprite", productImage);
            Set(script, "badgeAmountText", label);
        }
        badges.Add(badge);
    }

    /// <summary>
    /// Finds a public field by name on the target's runtime type and stores the value in it. A
    /// misspelled name gives null from GetField and a NullReferenceException here.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field).SetValue(target, value);
    }

    /// <summary>
    /// Parenting through the transform lets Find and GetComponentInChildren reach the child later.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// Puts a Text on a new child with the given name. A non-null shown list also records it for
    /// printing; null leaves it unlisted.
    /// </summary>
    static Text AddText(GameObject parent, string name, List<Text> shown)
    {
        Text text = Child(parent, name).AddComponent<Text>();
        if (shown != null)
        {
            shown.Add(text);
        }
        return text;
    }

    /// <summary>
    /// A 1×1 placeholder sprite whose name is all that matters, because Program prints sprite names
    /// to show which picture a component has chosen.
    /// </summary>
    static Sprite Blank(string name)
    {
        Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f), 100);
        sprite.name = name;
        return sprite;
    }
}
