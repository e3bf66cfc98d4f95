// The example host's scenes, laid out as the Unity editor would: named objects, their components, the
// scripts' public fields, and which objects start hidden.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly string[] BuildOrder = { "MainMenu", "BusSelection", "LevelSelection" };

    public static void Layout(string scene)
    {
        Make<AudioSource>("ButtonClickSound");
        Make<GoogleMobileAdsDemoScript>("Interstitial");
        Make<Image>("Loading").enabled = false;
        switch (scene)
        {
            case "MainMenu":
                MainMenuScript menu = Make<MainMenuScript>("MainMenuScript");
                menu.MainMenu = Make("MainMenu");
                menu.ExitDialog = Make("ExitDialog", null, false);
                menu.RateDialog = Make("RateDialog", null, false);
                break;
            case "BusSelection":
                BusSelectionScript shop = Make<BusSelectionScript>("BusSelectionScript");
                shop.Buses = new GameObject[3];
                for (int i = 0; i < shop.Buses.Length; i++)
                {
                    shop.Buses[i] = Make<BusRotate>("Bus" + (i + 1), null, false).gameObject;
                }
                shop.BusPrice = new[] { 0, 2000, 5000 };
                shop.LockedImage = Make("LockedImage", null, false);
                shop.BusPriceText = Make<Text>("BusPriceText", shop.LockedImage);
                shop.SelectButton = Make("SelectButton");
                shop.BuyButton = Make("BuyButton", null, false);
                shop.BuyDialog = Make("BuyDialog", null, false);
                shop.NotEnoughCashDialog = Make("NotEnoughCashDialog", null, false);
                shop.UserCashText = Make<Text>("UserCashText");
                shop.VideoButton = Make("VideoButton", null, false);
                break;
            case "LevelSelection":
                LevelSelectionScript levels = Make<LevelSelectionScript>("LevelSelectionScript");
                levels.LockParent = Make("Locks");
                for (int i = 1; i <= 5; i++)
                {
                    Make("Lock" + i, levels.LockParent);
                }
                levels.ButtonTick = Make("ButtonTick", null, false);
                levels.SteeringTick = Make("SteeringTick", null, false);
                break;
        }
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        if (parent != null)
        {
            made.transform.parent = parent.transform;
        }
        made.SetActive(active);
        return made;
    }

    static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }
}
