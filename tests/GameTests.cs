/*
 * Runs the game scene on the stub engine and checks money, production, trucks, managers, upgrades,
 * unlocks, levels, badges, leaderboard scores, links, reset and save round trips. The tests share
 * static state: Engine's object and routine lists, Time.time, which nothing here resets, and the
 * PlayerPrefs file, so the assembly attribute turns off parallel runs. Load rebuilds the scene and
 * reads the money and mouse-line references anew, since the previous scene's objects are marked
 * destroyed. Time moves only through Frames and Wait, and the ES2 keys the scripts save are read
 * back to check what each action stored.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads PlayScene from a cleared save, presses buttons through the scripts' handlers and runs frames.
public class GameTests
{
    /// <summary>
    /// Both point into the current scene and go stale after any reload, so Load sets them again
    /// each time.
    /// </summary>
    Money money;
    Line mouse;

    public GameTests()
    {
        // Engine.Load indexes Engine.scenes by name and throws for a name not registered, so
        // registration comes before Load; DeleteAll empties the prefs file first.
        PlayScene.Register();
        PlayerPrefs.DeleteAll();
        Load();
    }

    void Load()
    {
        // The old scene's objects are marked destroyed and the routine, repeat and destroy lists
        // cleared before PlayScene builds anew. The first frame then calls each active component's
        // Start and then Update, and the second also resumes any coroutine started in the first,
        // which never resumes in its own frame.
        Application.LoadLevel("PlayScene");
        Frames(2);
        // Read after the frames so these refer to the rebuilt scene, not the destroyed one.
        money = PlayScene.money;
        mouse = PlayScene.lines["mouse"];
    }

    static void Frames(int count, float length = 0.1f)
    {
        // Each frame advances Time.time by length; with the default 0.1 s, ten frames make one
        // second.
        for (int i = 0; i < count; i++)
        {
            Engine.RunFrame(length);
        }
    }

    static void Wait(float seconds)
    {
        // Rounding keeps a float quotient that lands just off a whole number, as 2.5f / 0.1f may,
        // from losing a frame to truncation; 2.5 s gives 25 frames.
        Frames((int)Math.Round(seconds / 0.1f));
    }

    static string Shown(Line line, string name)
    {
        // Takes the first of the line's Text components whose object has that name; an unknown
        // name gives null and a NullReferenceException instead of an assertion failure.
        return line.texts.Find(text => text.gameObject.name == name).text;
    }

    static string Stat(string name)
    {
        return PlayScene.statsTexts.Find(text => text.gameObject.name == name).text;
    }

    static bool Light(Component button, string name)
    {
        // The stub Animator gives false for a flag never set, so false can also mean the script
        // never touched it.
        return button.GetComponent<Animator>().GetBool(name);
    }

    static string SpriteOf(Component button)
    {
        return button.GetComponent<Image>().sprite.name;
    }

    [Fact]
    public void StartShowsMoneyLevelAndOnlyTheMouseLine()
    {
        // No object named ES2Init may remain after the two start-up frames.
        Assert.DoesNotContain(Engine.objects, gameObject => gameObject.name == "ES2Init");
        Assert.Equal("$10", money.GetComponentInChildren<Text>().text);
        Assert.Equal("Lvl: 0", PlayScene.level.ownText.text);
        Assert.Equal("0", Shown(mouse, "Amount"));
        // Every other line starts locked: its row and upgrades hidden, its unlock button showing.
        foreach (Line line in PlayScene.lines.Values.Where(line => line != mouse))
        {
            Assert.False(line.root.activeInHierarchy);
            Assert.False(line.upgrades.activeInHierarchy);
            Assert.True(line.unlock.gameObject.activeInHierarchy);
        }
    }

    [Fact]
    public void MoneyAndProfitShowAsMillionsPastOneMillion()
    {
        // Exactly 1000000 still shows in full; 2500000 shows as 2.500M, millions with three
        // decimals.
        money.money = 1000000;
        PlayScene.stats.moneyEarned = 1000000;
        Frames(1);
        Assert.Equal("$1000000", money.GetComponentInChildren<Text>().text);
        Assert.Equal("Profit $1000000", Stat("Profit"));
        money.money = 2500000;
        PlayScene.stats.moneyEarned = 2500000;
        Frames(1);
        Assert.Equal("$2.500M", money.GetComponentInChildren<Text>().text);
        Assert.Equal("Profit $2.500M", Stat("Profit"));
    }

    [Fact]
    public void BuyingAnAmountPaysItsCostAndRaisesTheNext()
    {
        mouse.amount.IncreaseAmount();
        Frames(1);
        // Starting money is 10, so the first amount cost 5 and the money is saved under mxzmain;
        // the next cost is 5 × 1.15 = 5.75, shown rounded as $06.
        Assert.Equal(5f, money.money);
        Assert.Equal(5f, ES2.Load<float>("mxzmain"));
        Assert.Equal(1, ES2.Load<int>("mouseAmount"));
        Assert.Equal(5.75f, ES2.Load<float>("mouseAmountCost"), 4);
        Assert.Equal("1", Shown(mouse, "Amount"));
        Assert.Equal("$06", Shown(mouse, "AmountCost"));
        // One amount lights lightActive; with 100 money and a second amount, lightActiveGreen is
        // on.
        Assert.True(Light(mouse.produce, "lightActive"));
        money.money = 100;
        mouse.amount.IncreaseAmount();
        Frames(1);
        Assert.True(Light(mouse.produce, "lightActiveGreen"));
    }

    [Fact]
    public void PurchasesAreRefusedWhenMoneyIsShort()
    {
        // 4 is below every price here, the first amount's 5 included, so each handler must refuse
        // and leave the default values below as they were.
        money.money = 4;
        mouse.amount.IncreaseAmount();
        mouse.manager.Buymanager();
        mouse.sellManager.Buymanager();
        mouse.priceUpgrade.BuyUpgradeScript();
        mouse.bonusUpgrade.BuyUpgradeScript();
        mouse.storageUpgrade.BuyUpgradeScript();
        mouse.truckUpgrade.BuyUpgradeScript();
        PlayScene.lines["ram"].unlock.BuyTechnology();
        Frames(1);
        Assert.Equal(4f, money.money);
        Assert.Equal(0, mouse.amount.amount);
        Assert.False(mouse.manager.managerActive);
        Assert.Equal("truck manager for hire", SpriteOf(mouse.sellManager));
        Assert.Equal(2f, mouse.sellQuantity.unitSellPrice);
        Assert.Equal(0.01f, mouse.sellQuantity.unitSellPriceIncreasePercentaje);
        Assert.Equal(10f, mouse.storage.storageCapacityKg);
        Assert.Equal(5f, mouse.storage.truckcapacityKG);
        Assert.False(PlayScene.lines["ram"].root.activeInHierarchy);
        // No purchase went through, so not even the money was saved.
        Assert.False(ES2.Exists("mxzmain"));
    }

    [Fact]
    public void ProducingFillsTheBarThenStoresTheAmount()
    {
        mouse.amount.IncreaseAmount();
        mouse.produce.BuyProduct();
        // A run takes 3 s: 2.0 s are left after 1 s, and by 3.5 s one unit is stored, saved under
        // mouseUnits, and the timer reads a full 3.0 s again.
        Wait(1);
        Assert.Equal("2.0s", Shown(mouse, "SecondsLeft"));
        Assert.Equal(0, mouse.storage.ProductAmount);
        Wait(2.5f);
        Assert.Equal(1, mouse.storage.ProductAmount);
        Assert.Equal(1, ES2.Load<int>("mouseUnits"));
        Assert.Equal("3.0s", Shown(mouse, "SecondsLeft"));
    }

    [Fact]
    public void ProductionIsRefusedWithNoAmountWhileRunningOrWithFullStorage()
    {
        // With no amount bought, pressing produce starts nothing, so the bar is still at 0 four
        // seconds later.
        mouse.produce.BuyProduct();
        Wait(4);
        Assert.Equal(0f, mouse.produce.ownSlider.value);
        mouse.amount.IncreaseAmount();
        mouse.produce.BuyProduct();
        Wait(1);
        // This second press at 1 s neither restarts nor doubles the run: at 2.5 s nothing is
        // stored and at 3.5 s exactly one unit is, as the first run ended at 3 s.
        mouse.produce.BuyProduct();
        Wait(1.5f);
        Assert.Equal(0, mouse.storage.ProductAmount);
        Wait(1);
        Assert.Equal(1, mouse.storage.ProductAmount);
        // 19 units of 0.5 Kg fill 9.5 of the 10 Kg, which counts as full storage, so four seconds
        // bring no new unit.
        mouse.storage.ProductAmount = 19;
        Frames(1);
        mouse.produce.BuyProduct();
        Wait(4);
        Assert.Equal(19, mouse.storage.ProductAmount);
    }

    [Fact]
    public void StorageShowsItsContentsAndTrimsOverCapacity()
    {
        // At 0.5 Kg a unit, 4 units are 2.00 Kg, and the storage slider works in Kg, so it reads
        // 2.
        mouse.storage.ProductAmount = 4;
        Frames(1);
        Assert.Equal("2.00Kg", Shown(mouse, "StoredKg"));
        Assert.Equal("10.00Kg", Shown(mouse, "CapacityKg"));
        Assert.Equal("4", Shown(mouse, "Units"));
        Assert.Equal(2f, mouse.storage.storageSlider.value);
        // 25 units exceed the 10 Kg / 0.5 Kg = 20 that fit, and within ten frames the count is cut
        // back to 20.
        mouse.storage.ProductAmount = 25;
        Frames(10);
        Assert.Equal(20, mouse.storage.ProductAmount);
    }

    [Fact]
    public void ATruckSellsALoadAfterItsTime()
    {
        // A 5 Kg truck carries 10 of the 12 units, worth 10 × $2 = $20, and leaves 2 stored.
        mouse.storage.ProductAmount = 12;
        Frames(1);
        mouse.truck.SellProduct();
        // A truck upgrade while the truck is out changes only the next load.
        mouse.storage.truckcapacityKG = 7f;
        Frames(1);
        Assert.Equal("10", Shown(mouse, "TruckUnits"));
        Assert.Equal("$20", Shown(mouse, "DeliveryPrice"));
        Assert.Equal(2, ES2.Load<int>("mouseUnits"));
        Wait(6);
        // 10 units at $2, and the bonus of 1% for each full ten units.
        Assert.Equal(30.2f, ES2.Load<float>("mxzmain"), 4);
        // Money started at 10, so 10 + 20.2 = 30.2, while moneyEarned counts the sale alone.
        Assert.Equal(20.2f, ES2.Load<float>("moneyEarned"), 4);
        Assert.Equal(10, ES2.Load<int>("mouseSold"));
        Assert.Equal("$0", Shown(mouse, "DeliveryPrice"));
        // A truck still out when the game closes delivers after the next start.
        mouse.storage.ProductAmount = 14;
        Frames(1);
        mouse.truck.SellProduct();
        Wait(2);
        // The truck left 2 s before this reload, and at the raised 7 Kg it carries all 14 units.
        Load();
        Wait(6);
        Assert.Equal(0, mouse.storage.ProductAmount);
        // 14 units earn $28 plus 1% for one full ten, $28.28, so money is 30.2 + 28.28 = 58.48 and
        // 10 + 14 = 24 units are sold.
        Assert.Equal(58.48f, money.money, 4);
        Assert.Equal(24, mouse.sold.totalProduct);
    }

    [Fact]
    public void ATruckIsRefusedBelowALoadOrWhileOutAndNineUnitsEarnNoBonus()
    {
        mouse.storage.ProductAmount = 9;
        Frames(1);
        // 9 units are fewer than the 10 a 5 Kg truck carries, so nothing leaves.
        mouse.truck.SellProduct();
        Frames(1);
        Assert.Equal(9, mouse.storage.ProductAmount);
        mouse.storage.ProductAmount = 20;
        mouse.storage.truckcapacityKG = 4.5f;
        Frames(1);
        // A 4.5 Kg truck takes 9 units, leaving 11; the second press while it is out takes
        // nothing.
        mouse.truck.SellProduct();
        Frames(1);
        mouse.truck.SellProduct();
        Frames(1);
        Assert.Equal(11, mouse.storage.ProductAmount);
        Wait(6);
        // 9 units at $2 add 18 to the starting 10 with no bonus, since nine is short of a full
        // ten.
        Assert.Equal(28f, money.money, 4);
    }

    [Fact]
    public void AProductionManagerRestartsProductionByItself()
    {
        money.money = 100;
        mouse.amount.IncreaseAmount();
        mouse.manager.Buymanager();
        mouse.manager.Buymanager();
        Frames(1);
        // 100 less 5 for the amount and 50 for the manager leaves 45, so the second press on a
        // hired manager charged nothing.
        Assert.Equal(45f, money.money);
        Assert.True(ES2.Load<bool>("mouseManager"));
        // The manager restarts each 3 s run, so ten seconds give at least three units.
        Wait(10);
        Assert.True(mouse.storage.ProductAmount >= 3);
        Assert.Equal("manager hired", SpriteOf(mouse.manager));
        Assert.True(Light(mouse.produce, "lightActiveGreen"));
    }

    [Fact]
    public void ATruckManagerSendsTrucksByItself()
    {
        money.money = 250;
        mouse.storage.ProductAmount = 10;
        mouse.sellManager.Buymanager();
        mouse.sellManager.Buymanager();
        Frames(1);
        // The truck manager costs 100, as its info text shows, and the second press charges
        // nothing; once hired it ships all 10 stored units within the frame.
        Assert.Equal(150f, ES2.Load<float>("mxzmain"));
        Assert.Equal(0, mouse.storage.ProductAmount);
        Assert.Equal("truck manager hired", SpriteOf(mouse.sellManager));
        Assert.Equal("Truck Manager: $100", Shown(mouse, "TruckManagerInfo"));
    }

    [Fact]
    public void UpgradesRaiseTheirAttributeAndPrice()
    {
        money.money = 1000;
        mouse.priceUpgrade.BuyUpgradeScript();
        mouse.bonusUpgrade.BuyUpgradeScript();
        mouse.storageUpgrade.BuyUpgradeScript();
        mouse.truckUpgrade.BuyUpgradeScript();
        Frames(1);
        // The four upgrades cost 95 together: sell price rises 2% (2 to 2.04), bonus 10% (0.01 to
        // 0.011), storage 5% (10 to 10.5) and truck capacity 2% (5 to 5.1).
        Assert.Equal(905f, ES2.Load<float>("mxzmain"));
        Assert.Equal(2.04f, ES2.Load<float>("mouseSellPrice"), 4);
        Assert.Equal(0.011f, ES2.Load<float>("mouseSellBonus"), 4);
        Assert.Equal(10.5f, ES2.Load<float>("mouseStorageCapacity"), 4);
        Assert.Equal(5.1f, ES2.Load<float>("mouseTruckCapacity"), 4);
        Assert.Equal(23f, ES2.Load<float>("mouseSellPriceUpgradePrice"), 4);
        Assert.Equal(24f, ES2.Load<float>("mouseTruckUpgradePrice"), 4);
        Assert.Equal(1, ES2.Load<int>("mouseStorageUpgradeCount"));
        Assert.Equal("1", Shown(mouse, "BonusUpgradeCount"));
        Assert.Equal("$24", Shown(mouse, "TruckUpgradePrice"));
        Assert.Equal("5.10Kg", Shown(mouse, "TruckCapacity"));
        Assert.Equal("0.50Kg", Shown(mouse, "ProductWeight"));
        // Shown values are rounded: the sell price to one decimal, the bonus as a percentage with
        // two.
        Assert.Equal("$2.0", Shown(mouse, "SellPrice"));
        Assert.Equal("1.10%", Shown(mouse, "SellBonus"));
        Assert.Equal("SellPriceUpgrade black", SpriteOf(mouse.priceUpgrade));
        Assert.False(mouse.truckText.warningSign.activeSelf);
        money.money = 0;
        // Cutting storage to 5 Kg, below the truck's 5.1 Kg, turns the warning sign on; at 10.5 Kg
        // it was off.
        mouse.storage.storageCapacityKg = 5;
        Frames(1);
        // With no money the same button shows its other sprite.
        Assert.Equal("TruckUpgrade color", SpriteOf(mouse.truckUpgrade));
        Assert.True(mouse.truckText.warningSign.activeSelf);
    }

    [Fact]
    public void UnlockingALineShowsItAgainOnStart()
    {
        money.money = 1500;
        PlayScene.lines["ram"].unlock.BuyTechnology();
        Frames(2);
        // Unlocking ram costs 1000 of the 1500, and its storage holds 20 Kg.
        Assert.Equal(500f, ES2.Load<float>("mxzmain"));
        Assert.True(PlayScene.lines["ram"].root.activeInHierarchy);
        Assert.True(PlayScene.lines["ram"].upgrades.activeInHierarchy);
        Assert.False(PlayScene.lines["ram"].unlock.gameObject.activeInHierarchy);
        Assert.Equal("20.00Kg", Shown(PlayScene.lines["ram"], "CapacityKg"));
        // After the reload the bought ram line shows again, while speakers, never bought, stays
        // hidden.
        Load();
        Assert.True(PlayScene.lines["ram"].root.activeInHierarchy);
        Assert.False(PlayScene.lines["speakers"].root.activeInHierarchy);
    }

    [Fact]
    public void ProfitPastTheGoalRaisesOneLevelAFrame()
    {
        // Earnings of 100000 pass one goal a frame: level 1 sets the goal to 43000, level 2 to
        // 43000 × 2.15 = 92450, and level 3 to 198767.5, which 100000 does not reach, so the level
        // stops at 3.
        PlayScene.stats.moneyEarned = 100000;
        Frames(1);
        Assert.Equal(1, PlayScene.level.actualLevel);
        Assert.Equal(43000f, ES2.Load<float>("levelGoal"));
        Frames(1);
        Assert.Equal(92450f, ES2.Load<float>("levelGoal"), 1);
        Frames(5);
        Assert.Equal(3, ES2.Load<int>("level"));
        Assert.Equal("Lvl: 3", PlayScene.level.ownText.text);
    }

    [Fact]
    public void TheStatsPanelShowsSalesProfitAchievementsAndLevel()
    {
        PlayScene.lines["cpu"].sold.totalProduct = 5;
        PlayScene.stats.moneyEarned = 1234;
        PlayScene.stats.achievementsEarned = 3;
        Frames(1);
        // Sold counts show two digits, so 5 reads 05; achievements are counted out of 146.
        Assert.Equal("Cpu Sold: 05", Stat("CpuSold"));
        Assert.Equal("Profit $1234", Stat("Profit"));
        Assert.Equal("Achievements 3/146", Stat("Achievements"));
        Assert.Equal("Achievements: 3", Stat("AchievementsStatus"));
        Assert.Equal("Tycoon Lvl: 0", Stat("TycoonLevel"));
    }

    [Fact]
    public void EachSalesBadgeIsAwardedOnceAndRestoredOnStart()
    {
        // Ten sold units earn every product's sales badge in one frame, ten badges in all.
        foreach (Line line in PlayScene.lines.Values)
        {
            line.sold.totalProduct = 10;
        }
        // Only the mouse total is also saved, so only it is checked again after the reload.
        ES2.Save(10, "mouseSold");
        Frames(1);
        Assert.Equal(10, ES2.Load<int>("achievements"));
        foreach (string product in PlayScene.products)
        {
            GameObject badge = PlayScene.badges.Find(found => found.name == product + " badge");
            Assert.Equal(1, ES2.Load<int>(product + "Badge"));
            Assert.Equal("badge unlocked", badge.GetComponent<Image>().sprite.name);
            Assert.Equal(product + " color", badge.transform.Find("Image").gameObject.GetComponent<Image>().sprite.name);
            Assert.NotNull(badge.transform.Find("BadgeAnimation(Clone)"));
        }
        // The badge animation clone is gone three seconds later.
        Wait(3);
        Assert.Null(PlayScene.badges[0].transform.Find("BadgeAnimation(Clone)"));
        Assert.Equal(10, PlayScene.stats.achievementsEarned);
        // After the reload each earned badge shows unlocked and in colour but plays no animation
        // again.
        Load();
        Assert.Equal(10, PlayScene.lines["mouse"].sold.totalProduct);
        Assert.Equal(10, PlayScene.stats.achievementsEarned);
        Assert.Equal("badge unlocked", PlayScene.badges[0].GetComponent<Image>().sprite.name);
        Assert.Equal("mouse color", PlayScene.badges[0].transform.Find("Image").gameObject.GetComponent<Image>().sprite.name);
        Assert.Null(PlayScene.badges[0].transform.Find("BadgeAnimation(Clone)"));
    }

    [Fact]
    public void TheLevelBadgeIsAwardedOnReachingItsLevel()
    {
        // The last badge belongs to level 2.
        GameObject badge = PlayScene.badges.Last();
        Assert.Equal("Level 2", badge.GetComponentInChildren<Text>().text);
        // 50000 lies between the 43000 and 92450 goals, so level 2 is reached and its badge is the
        // only achievement.
        PlayScene.stats.moneyEarned = 50000;
        Frames(3);
        Assert.Equal(1, ES2.Load<int>("achievements"));
        Assert.Equal(1, ES2.Load<int>("levelBadge"));
        Assert.Equal("badge unlocked", badge.GetComponent<Image>().sprite.name);
        Assert.NotNull(badge.transform.Find("BadgeAnimation(Clone)"));
    }

    [Fact]
    public void ScoresGoToTheLeaderboardAfterTwoMinutesThenEveryFive()
    {
        PlayScene.stats.achievementsEarned = 4;
        // With 1 s frames, nothing is sent by about 118 s after the start-up frames, scores are
        // sent by 121 s, and the next send comes after 419 s but by 422 s.
        Frames(118, 1);
        Assert.Empty(PlayScene.kongregate.submitted);
        Frames(3, 1);
        Assert.Equal(4, PlayScene.kongregate.submitted["Achievements"]);
        Assert.Equal(0, PlayScene.kongregate.submitted["TycoonLevel"]);
        PlayScene.stats.achievementsEarned = 5;
        Frames(298, 1);
        Assert.Equal(4, PlayScene.kongregate.submitted["Achievements"]);
        Frames(3, 1);
        Assert.Equal(5, PlayScene.kongregate.submitted["Achievements"]);
    }

    [Fact]
    public void LinksOpenThroughThePage()
    {
        // The stub's ExternalEval writes to the console, so the opened address is read from
        // captured output, and the console is put back before the asserts.
        TextWriter original = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        PlayScene.facebook.OpenFacebook();
        PlayScene.kongLink.OpenKong();
        Console.SetOut(original);
        Assert.Contains("ExternalEval: window.open('http://facebook.com/", output.ToString());
        Assert.Contains("ExternalEval: window.open('http://www.kongregate.com/games/", output.ToString());
    }

    [Fact]
    public void ResetClearsTheSaveAndLoadsAFreshScene()
    {
        mouse.amount.IncreaseAmount();
        // Kept to check that the old scene's money object has left Engine.objects.
        Money before = money;
        PlayScene.reset.ResetGame();
        Frames(1);
        Assert.False(ES2.Exists("mxzmain"));
        Assert.False(ES2.Exists("mouseAmount"));
        Assert.DoesNotContain(before.gameObject, Engine.objects);
        Assert.Equal(10f, PlayScene.money.money);
        Assert.Equal(0, PlayScene.lines["mouse"].amount.amount);
    }

    [Fact]
    public void ASavedGameComesBackOnStart()
    {
        // The sale leaves 3 of 13 units, counts 10 sold and adds 20.2 to the 30000 earned, which
        // gives level 1.
        money.money = 100000;
        mouse.amount.IncreaseAmount();
        mouse.storage.ProductAmount = 13;
        PlayScene.stats.moneyEarned = 30000;
        Frames(1);
        mouse.truck.SellProduct();
        Wait(6);
        mouse.manager.Buymanager();
        mouse.sellManager.Buymanager();
        mouse.priceUpgrade.BuyUpgradeScript();
        mouse.storageUpgrade.BuyUpgradeScript();
        PlayScene.lines["ram"].unlock.BuyTechnology();
        Frames(1);
        // Each getter reads the mouse field and PlayScene again when called, so after Load it
        // reports the rebuilt scene; the boxed values are then compared by value.
        Func<object>[] state =
        {
            () => PlayScene.money.money, () => mouse.amount.amount, () => mouse.amount.cost, () => mouse.storage.ProductAmount,
            () => mouse.storage.storageCapacityKg, () => mouse.manager.managerActive, () => SpriteOf(mouse.sellManager),
            () => mouse.priceUpgrade.newBasePrice, () => mouse.sellQuantity.unitSellPrice, () => PlayScene.lines["ram"].root.activeSelf,
            () => mouse.sold.totalProduct, () => PlayScene.stats.moneyEarned, () => PlayScene.level.actualLevel,
            () => PlayScene.stats.achievementsEarned, () => PlayScene.badges[0].GetComponent<Image>().sprite.name,
        };
        object[] before = state.Select(value => value()).ToArray();
        Load();
        Assert.Equal(before, state.Select(value => value()).ToArray());
        Assert.Equal(3, mouse.storage.ProductAmount);
        Assert.Equal(1, PlayScene.level.actualLevel);
        Assert.Equal(10, mouse.sold.totalProduct);
    }

    [Fact]
    public void AudioClipsAndSpritesComeBackFromEasySave()
    {
        // 3 samples in 2 channels hold 6 floats, written from offset 0.
        AudioClip clip = AudioClip.Create("beep", 3, 2, 22050, false);
        float[] samples = { 0.1f, -0.2f, 0.3f, -0.4f, 0.5f, -0.6f };
        clip.SetData(samples, 0);
        ES2.Save(clip, "clip");
        AudioClip audio = ES2.Load<AudioClip>("clip");
        float[] loaded = new float[6];
        audio.GetData(loaded, 0);
        Assert.Equal(new object[] { "beep", 3, 2, 22050 }, new object[] { audio.name, audio.samples, audio.channels, audio.frequency });
        Assert.Equal(samples, loaded);

        // A 40 × 20 rect at 50 pixels a unit is 0.8 × 0.4, and pivot (0.25, 0.75) puts the bounds
        // centre at (0.2, -0.1).
        Sprite sprite = Sprite.Create(new Texture2D(64, 32), new Rect(8, 4, 40, 20), new Vector2(0.25f, 0.75f), 50);
        sprite.name = "coin";
        ES2.Save(sprite, "sprite");
        Sprite back = ES2.Load<Sprite>("sprite");
        Assert.Equal(new object[] { 64, 32, "coin" }, new object[] { back.texture.width, back.texture.height, back.name });
        Assert.Equal(sprite.rect, back.rect);
        // Compared to five decimals, as the loaded bounds are computed again in float arithmetic.
        Assert.Equal(sprite.bounds.center.x, back.bounds.center.x, 5);
        Assert.Equal(sprite.bounds.center.y, back.bounds.center.y, 5);
        Assert.Equal(sprite.bounds.size.x, back.bounds.size.x, 5);
    }

    [Fact]
    public void AnAudioClipSavedWithFewerThanFiveFieldsLoadsAsNothing()
    {
        MemoryStream stream = new MemoryStream();
        ES2Writer writer = new ES2Writer(stream);
        // The leading byte is 4 and four fields follow, name, samples, channels and frequency; the
        // reader must give null for such a record, not a clip.
        writer.Write((byte)4);
        writer.Write("beep");
        writer.Write(3);
        writer.Write(2);
        writer.Write(22050);
        stream.Position = 0;
        Assert.Null(new ES2_AudioClip().Read(new ES2Reader(stream)));
    }
}
