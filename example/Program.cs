// Starts the game: loads "MainMenu", then reads the player's input from standard input, a line at a time,
// and prints one status line after each.
//   <frames> [Name[=value] ...]   run that many frames holding those axes, buttons or keys (Horizontal=-1, Fire1,
//                                  Escape) and mouse=x,y; what is held is let go after them
//   click <object>                 the click that the scene wires to that button
//   set <object> <value>           a slider's new value, or a toggle's (1 or 0)
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Install();
SceneManager.LoadScene("MainMenu");
Engine.Run(1);
Console.WriteLine(Status());
string line;
while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0 || words[0].StartsWith("#")) continue;
    var target = GameObject.Find(string.Join(' ', words[1..(words[0] == "set" ? ^1 : ^0)]));
    if (words[0] == "click" || words[0] == "set" && words.Length > 2)
    {
        if (target == null || (words[0] == "click" && !Scenes.wiring.ContainsKey(target))) { Console.WriteLine("no such control: " + line); continue; }
        if (words[0] == "set")
        {
            float value = float.Parse(words[^1], CultureInfo.InvariantCulture);
            if (target.GetComponent<Slider>() is Slider slider) slider.value = value;
            else if (target.GetComponent<Toggle>() is Toggle toggle && toggle.isOn != (value != 0f))
            {
                toggle.isOn = value != 0f;
                if (Scenes.wiring.TryGetValue(target, out var changed)) changed();
            }
        }
        else Scenes.wiring[target]();
        Engine.Run(2);
    }
    else if (int.TryParse(words[0], out int frames))
    {
        var held = words.Skip(1).Select(w => w.Split('=')).ToList();
        foreach (var h in held)
            if (h[0] == "mouse")
            {
                var xy = h[1].Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                Engine.SetMouse(new Vector3(xy[0], xy[1], 0f));
            }
            else Engine.SetInput(h[0], h.Length > 1 ? float.Parse(h[1], CultureInfo.InvariantCulture) : 1f);
        Engine.Run(frames);
        foreach (var h in held.Where(h => h[0] != "mouse")) Engine.SetInput(h[0], 0f);
    }
    else { Console.WriteLine("not understood: " + line); continue; }
    Console.WriteLine(Status());
}

static string Status()
{
    var status = "[" + SceneManager.GetActiveScene().name + "]";
    var player = GameObject.FindWithTag("Player");
    if (player != null)
        status += " player " + player.transform.position + " health " + player.GetComponent<PlayerController>().playerHealth.currentHealth;
    var count = GameObject.Find("Enemy Count");
    if (count != null) status += " | " + count.GetComponent<Text>().text;
    var hud = GameObject.FindWithTag("HUD");
    if (hud != null)
        status += " | key " + hud.GetComponent<HUD>().RenderKey.GetComponent<Image>().sprite + " | weapon " + hud.GetComponent<HUD>().RenderWeapon.GetComponent<Image>().sprite;
    var shown = UnityEngine.Object.FindObjectsOfType(typeof(Canvas)).Cast<Canvas>().Where(c => c.enabled).Select(c => c.name);
    return status + " | canvases: " + (shown.Any() ? string.Join(", ", shown) : "none") + " | timeScale " + Time.timeScale;
}
