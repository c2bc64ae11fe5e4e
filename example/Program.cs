using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: registers the levels, loads level 0 and runs frames from commands read on
/// standard input. An optional argument seeds Random.
/// </summary>
public static class Program {
	const float FRAME = 0.02f;

	public static void Main(string[] args){
		if (args.Length > 0) {
			UnityEngine.Random.seed = int.Parse(args[0]);
		}
		Levels.Register();
		Engine.Load(0);
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] w = line.Split('#')[0].Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) {
				continue;
			}
			Console.WriteLine("> " + string.Join(" ", w));
			try {
				Run(w);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine("not a command: " + line);
			}
		}
	}

	static void Run(string[] w){
		switch (w[0]) {
		case "wait":
			for (int i = (int)Math.Round(Number(w[1]) / FRAME); i > 0; i--) {
				Engine.Step(FRAME);
			}
			break;
		case "axis":
			Input.SetAxis(w[1], Number(w[2]));
			break;
		case "press":
		case "key":
			Input.Press(w[1]);
			Engine.Step(FRAME);
			break;
		case "click":
			GUI.click = new Vector2(Number(w[1]), Number(w[2]));
			Engine.Step(FRAME);
			break;
		case "show":
			Show();
			break;
		default:
			throw new FormatException();
		}
	}

	static float Number(string s){
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void Show(){
		Console.WriteLine("level " + Application.loadedLevelName);
		foreach (string d in GUI.drawn) {
			Console.WriteLine("  gui " + d);
		}
		foreach (GameObject o in Engine.objects) {
			string s = "  " + o.name + " [" + o.tag + "] " + o.transform.position;
			SpriteRenderer r = o.GetComponent<SpriteRenderer>();
			if (r != null && r.sprite != null) {
				s += " sprite " + r.sprite.name;
			}
			GUITexture t = o.GetComponent<GUITexture>();
			if (t != null) {
				s += " inset " + t.pixelInset;
			}
			Animator a = o.GetComponent<Animator>();
			if (a != null) {
				s += " " + string.Join(" ", a.flags.Where(f => f.Value).Select(f => f.Key));
			}
			Console.WriteLine(s);
		}
	}
}
