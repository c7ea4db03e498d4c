// Plays Unity's part: builds the menu scene, sends Start, then runs a frame a line: "Escape", or a handler's name with an optional number ("Levels 3").
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Application.sceneLeft is static and Main runs once per test, so it is cleared first;
        // otherwise a run after a Quit or LoadLevel would read no input.
        Application.sceneLeft = false;
        var menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        menu.gameObject.AddComponent<AudioSource>();
        // The array order is the order in which panel names appear after "shown:" in each printed
        // state.
        GameObject[] panels = { menu.MainMenuPanel = new("MainMenuPanel"), menu.LevelsPanel = new("LevelsPanel"),
            menu.LevelsPanel_1 = new("LevelsPanel_1"), menu.ExitPanel = new("ExitPanel"),
            menu.LoadingPanel = new("LoadingPanel"), menu.removeadsss = new("RemoveAdsButton") };
        menu.SoundButton = new("SoundButton");
        var soundImage = menu.SoundButton.AddComponent<Image>();
        menu.RotImage = new("RotImage");
        menu.SoundOnSprite = new() { name = "SoundOn" };
        menu.SoundOffSprite = new() { name = "SoundOff" };
        menu.impact = new() { name = "impact" };
        menu.levelsCount = 5;
        var levels = menu.LevelsPanel_1.transform;
        // Title is child 0, so Level i sits at child index i and its Lock at child 0 of that;
        // PrintState's Range(2, levelsCount - 1) checks levels 2 to 5 here and leaves level 1 out.
        new GameObject("Title").transform.SetParent(levels);
        for (int i = 1; i <= menu.levelsCount; i++)
        {
            var button = new GameObject("Level" + i).transform;
            button.SetParent(levels);
            new GameObject("Lock").transform.SetParent(button);
        }

        void PrintState() => Console.WriteLine(
            $"shown: {string.Join(" ", panels.Where(p => p.activeSelf).Select(p => p.name))} | sound: {soundImage.sprite.name}"
            + $" | locked: {string.Join(" ", Enumerable.Range(2, menu.levelsCount - 1).Where(i => levels.GetChild(i).GetChild(0).gameObject.activeSelf))} | turn: {menu.RotImage.transform.eulerAngles.z}");

        menu.SendMessage("Start");
        PrintState();
        string line;
        // The loop ends when input runs out or when LoadLevel or Quit sets sceneLeft, so lines
        // after those are never read.
        while (!Application.sceneLeft && (line = Console.ReadLine()) != null)
        {
            if (line == "") continue;
            var words = line.Split(' ');
            // Escape is held only for the Update that follows and is cleared after it, so
            // GetKeyDown reports it for one frame; "Levels 3" becomes SendMessage("Levels", 3),
            // which needs an overload taking an int.
            if (line == "Escape") Input.pressed = KeyCode.Escape;
            else if (words.Length > 1) menu.SendMessage(words[0], int.Parse(words[1]));
            else menu.SendMessage(line);
            Time.time += 0.02f;
            menu.SendMessage("Update");
            Input.pressed = KeyCode.None;
            PrintState();
        }
    }
}
