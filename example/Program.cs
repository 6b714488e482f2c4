// The start: the engine's part of the game scene. It builds the scene, runs 60 frames a second of game time
// and takes the player's input as typed commands, one a line, each the call that a button or the car makes.
using System;
using System.Globalization;
using System.Linq;
using CysaNo;
using static CysaNo.GameScene;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// This is printed for any line that no case below accepts.
const string commands = "commands: play, pause, resume, home, wait S, coin N, doublecoin, bolt, shield, magnet, special, "
    + "milestone S, hit NAME, crash, revive coins, revive ads, noads, restart";

Load();
Print();
string _line;
// The loop reads until input ends, when ReadLine gives null.
while ((_line = Console.ReadLine()) != null)
{
    // The line splits into at most two parts, the first word and the rest, so "hit Traffic Car"
    // passes "Traffic Car". An empty line gives one empty word.
    string[] _words = _line.Trim().Split(' ', 2);
    // Outside the game scene every command but restart becomes empty and falls to the help text.
    string _command = SceneManager.GetActiveScene().name == "GameScene" || _words[0] == "restart" ? _words[0] : "";
    string _argument = _words.Length > 1 ? _words[1] : "";
    // The invariant culture makes "2.5" parse with a dot on any system. A failed parse sends every
    // case guarded by _hasNumber to the help text.
    bool _hasNumber = float.TryParse(_argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float _number);
    GameUIManager _ui = GameUIManager.instance;
    switch (_command)
    {
        case "play": _ui.PlayBtn(); break;
        case "pause": _ui.PausePanelBtn("Pause"); break;
        case "resume": _ui.PausePanelBtn("Resume"); break;
        case "home": _ui.PausePanelBtn("Home"); break;
        // This runs round(S × 60) frames, so wait 2.5 gives 150.
        case "wait" when _hasNumber: Engine.Run(_number); break;
        case "coin" when _hasNumber:
            // The loop runs while i is below N, so coin 2.5 calls UpdateCoins three times.
            for (int i = 0; i < _number; i++)
            {
                _ui.UpdateCoins();
            }

            break;
        case "doublecoin": _ui.DoubleCoinActive = true; break;
        case "bolt": _ui.UpdateBolt(1); break;
        case "shield": _ui.ShieldActivated(); break;
        case "magnet": _ui.MagnetActivated(); break;
        case "special": _ui.SpecialVehicleActivated(); break;
        case "milestone" when _hasNumber:
            // This hides the first active milestone cross, if there is one. The timer gets the
            // whole part of S, so 7.9 passes 7.
            GameObject.FindGameObjectWithTag("MilestoneCross")?.SetActive(false);
            _ui.UpdateMilestone();
            _ui.ExtendTimer((int)_number);
            break;
        case "hit" when _argument != "": _ui.CollidedWith(_argument); break;
        case "crash": _ui.GameOver(); break;
        case "revive" when _argument == "coins": _ui.RevivePlayer("Coins"); break;
        case "revive" when _argument == "ads": _ui.RevivePlayer("WatchAds"); break;
        case "noads": Advertisements.Instance.videoAvailable = false; break;
        // Load leaves PlayerPrefs alone, so saved coins and the mission carry into the new scene.
        case "restart": Load(); break;
        default:
            Console.WriteLine(commands);
            // This skips the state print after the help text.
            continue;
    }

    Print();
}

static string OnOff(bool _on) => _on ? "on" : "off";

static string Show(string _part) => OnOff(Shows(_part));

static void Print()
{
    string _scene = SceneManager.GetActiveScene().name;
    Console.WriteLine("scene: " + _scene);
    // Every readout below looks up parts, which only the game scene fills.
    if (_scene != "GameScene")
    {
        return;
    }

    string[] _panels = { "startPanel", "gameMenuPanel", "pauseMenuPanel", "reviveMenuPanel" };
    string[] _bolts = { "bolts1", "bolts2", "bolts3" };
    // Only the panels that are active are listed.
    Console.WriteLine("panels: " + string.Join(", ", _panels.Where(Shows)));
    Console.WriteLine($"countdown: {(Shows("countDownText") ? Text("countDownText") : "off")}"
        + $"  timer: {Text("timerText")} s ({Slider("timeSlider"):0.00})");
    Console.WriteLine($"distance: {Text("distanceTravelledText")} m  next milestone: "
        + $"{Text("nextMilestoneText")} ({Slider("progressSlider"):0.00})");
    Console.WriteLine($"coins: {Text("coinEarnedText")}  saved total: {PlayerPrefs.GetInt("Coins")}");
    Console.WriteLine($"bolts: {string.Join(" ", _bolts.Select(Show))} ({Slider("boltSlider"):0.00}) "
        + $"\"{Text("boltPickUpText")}\"  speed effect: {Show("speedEffect")}  warning: {Show("warningAlert")}");
    Console.WriteLine($"mission: {Text("goalInfo")}  progress: {Text("missionPregressText")}"
        + $"  reward: {Text("rewardInfo")}");
    Console.WriteLine($"revive: {Slider("reviveSlider"):0.00}  ad button: "
        + $"{OnOff(parts["reviveRewardBtn"].GetComponent<Button>().interactable)}"
        + $"  banner: {OnOff(Advertisements.Instance.bannerShown)}");
    Console.WriteLine($"car: shield {Show("shieldEffect")}, magnet {Show("magnetEffect")}, "
        + $"model {(Shows("specialVehicleModel") ? "special" : "normal")}"
        + $"  traffic: {GameObject.FindGameObjectsWithTag("Enemy").Length} cars  road speed: {ScrollTexture.instance.ScrollSpeed}");
    Console.WriteLine("last sound: " + AudioListener.lastHeard);
}
