/*
 * Plays PlayScene from the console. It registers and loads the scene, runs one frame, then reads
 * commands until input ends or a "quit" line arrives. "wait s" runs s / 0.1 frames, rounded, and
 * any other non-empty command goes to Run followed by exactly one frame, so its effects show by
 * the next command. Run handles fixed commands, the show commands and "<line> <button>" pairs, and
 * buttons go through Press, which clicks only a button that is active in the hierarchy. Anything
 * unrecognized prints the help text with the product list.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Loads PlayScene and plays it from typed commands, one frame after each.
public static class Program
{
    /// <summary>
    /// Seconds per frame: "wait 2" runs Math.Round(2 / 0.1) = 20 frames.
    /// </summary>
    const float frame = 0.1f;
    const string help = "commands: <line> amount|produce|sell|manager|truckmanager|price|bonus|storage|truck|unlock, "
        + "reset, facebook, kong, wait <seconds>, show <line>, show stats, quit; lines: ";

    public static void Main()
    {
        PlayScene.Register();
        Application.LoadLevel("PlayScene");
        Engine.RunFrame(frame);
        string command;
        // "quit" is compared after trimming, so surrounding spaces still quit; end of input also
        // ends the loop.
        while ((command = Console.ReadLine()) != null && command.Trim() != "quit")
        {
            // Empty entries are dropped, so extra spaces add no words and a blank line has none.
            string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float seconds;
            // The invariant culture makes "1.5" parse in any locale. A wait with a bad number
            // falls through to Run, which prints the help.
            if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                for (int i = 0; i < Math.Round(seconds / frame); i++)
                {
                    Engine.RunFrame(frame);
                }
            }
            else if (words.Length > 0)
            {
                Run(words);
                Engine.RunFrame(frame);
            }
        }
    }

    static void Run(string[] words)
    {
        Line line;
        // The words are rejoined with single spaces, so "show   stats" still matches.
        string command = string.Join(" ", words);
        if (command == "reset")
        {
            Press(PlayScene.reset, () => PlayScene.reset.ResetGame());
        }
        else if (command == "facebook")
        {
            Press(PlayScene.facebook, () => PlayScene.facebook.OpenFacebook());
        }
        else if (command == "kong")
        {
            Press(PlayScene.kongLink, () => PlayScene.kongLink.OpenKong());
        }
        else if (command == "show stats")
        {
            ShowStats();
        }
        else if (words.Length == 2 && words[0] == "show" && PlayScene.lines.TryGetValue(words[1], out line))
        {
            Show(line);
        }
        else if (words.Length != 2 || !PlayScene.lines.TryGetValue(words[0], out line) || !Button(line, words[1]))
        {
            Console.WriteLine(help + string.Join(", ", PlayScene.products));
        }
    }

    /// <summary>
    /// Returns false only for an unknown button name; a known name returns true even when Press
    /// refuses the click.
    /// </summary>
    static bool Button(Line line, string button)
    {
        switch (button)
        {
            case "amount": Press(line.amount, () => line.amount.IncreaseAmount()); return true;
            case "produce": Press(line.produce, () => line.produce.BuyProduct()); return true;
            case "sell": Press(line.truck, () => line.truck.SellProduct()); return true;
            case "manager": Press(line.manager, () => line.manager.Buymanager()); return true;
            case "truckmanager": Press(line.sellManager, () => line.sellManager.Buymanager()); return true;
            case "price": Press(line.priceUpgrade, () => line.priceUpgrade.BuyUpgradeScript()); return true;
            case "bonus": Press(line.bonusUpgrade, () => line.bonusUpgrade.BuyUpgradeScript()); return true;
            case "storage": Press(line.storageUpgrade, () => line.storageUpgrade.BuyUpgradeScript()); return true;
            case "truck": Press(line.truckUpgrade, () => line.truckUpgrade.BuyUpgradeScript()); return true;
            // For mouse, line.unlock is null, and Press reports it as not on screen.
            case "unlock": Press(line.unlock, () => line.unlock.BuyTechnology()); return true;
        }
        return false;
    }

    // A click reaches a button only while it is on screen.
    static void Press(Component button, Action click)
    {
        // A locked line's buttons fail this test, because its root and upgrades objects are
        // inactive.
        if (button != null && button.gameObject.activeInHierarchy)
        {
            click();
        }
        else
        {
            Console.WriteLine("That button is not on screen.");
        }
    }

    static void Show(Line line)
    {
        // The amount comes from the first Text under the Money object, which is its MoneyText
        // child.
        Console.WriteLine("Money " + PlayScene.money.GetComponentInChildren<Text>().text + ", " + PlayScene.level.ownText.text);
        Console.WriteLine(line.name + (line.root.activeInHierarchy ? "" : " (locked)")
            + (line.unlock != null && line.unlock.gameObject.activeInHierarchy ? ", unlock button $" + line.unlock.cost : ""));
        foreach (Text text in line.texts)
        {
            Console.WriteLine("  " + text.gameObject.name + ": " + text.text);
        }
        // activeSelf reports the sign's own flag, so the result is the same on a locked line.
        Console.WriteLine("  Warning sign: " + (line.truckText.warningSign.activeSelf ? "shown" : "hidden"));
        Light("ProduceButton", line.produce.gameObject);
        Light("SellButton", line.truck.gameObject);
        // Each of these six has an Image on its own object; a null sprite prints "none".
        foreach (Component button in new Component[] { line.manager, line.sellManager, line.priceUpgrade, line.bonusUpgrade, line.storageUpgrade, line.truckUpgrade })
        {
            Sprite sprite = button.GetComponent<Image>().sprite;
            Console.WriteLine("  " + button.gameObject.name + " sprite: " + (sprite == null ? "none" : sprite.name));
        }
    }

    static void Light(string name, GameObject button)
    {
        Animator light = button.GetComponent<Animator>();
        // Reads the two Animator flags that the produce and sell buttons use as lights.
        Console.WriteLine("  " + name + " light: lightActive " + light.GetBool("lightActive") + ", lightActiveGreen " + light.GetBool("lightActiveGreen"));
    }

    static void ShowStats()
    {
        foreach (Text text in PlayScene.statsTexts)
        {
            Console.WriteLine("  " + text.gameObject.name + ": " + text.text);
        }
        foreach (GameObject badge in PlayScene.badges)
        {
            // Badges without an "Image" child, such as the level badge, print only their own
            // sprite.
            Transform product = badge.transform.Find("Image");
            Console.WriteLine("  " + badge.name + " \"" + badge.GetComponentInChildren<Text>().text + "\": " + badge.GetComponent<Image>().sprite.name
                + (product == null ? "" : ", " + product.gameObject.GetComponent<Image>().sprite.name));
        }
    }
}
