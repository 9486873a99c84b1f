// The host: builds the scene, runs the player loop in real time and takes typed commands.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Returned as-is by the help command and also named by the usage and unknown-command answers.
	/// </summary>
	public const string HELP =
		"commands:\n" +
		"  screen               what the screen shows: active canvases, their texts and [buttons]\n" +
		"  click NAME           click a button by name (as listed in [brackets])\n" +
		"  touch N              touch card N (numbers as listed by screen on the game canvas)\n" +
		"  drag LIST DX         drag a list (DungeonMaps, CardPacks, Piggies) by DX units; -500 moves the map one right\n" +
		"  back                 the device's back key\n" +
		"  pause | resume       the app goes to the background and comes back\n" +
		"  wait N               let N seconds pass\n" +
		"  quit                 quit the app\n" +
		"  help                 this list";

	public static void Main()
	{
		// UTF-8 output is needed to print the non-ASCII labels.
		Console.OutputEncoding = Encoding.UTF8;
		// The scene is built before Engine.Load so every object exists when it loads.
		GameScene Scene = GameScene.Build();
		Engine.Load();
		Engine.Run(0.5f);
		Console.WriteLine("Type 'help' for the commands.");

		// A background reader thread feeds typed lines into a blocking queue, so the main loop
		// keeps running frames while waiting for input, and the thread never keeps the process
		// alive.
		BlockingCollection<string> Lines = new BlockingCollection<string>();
		Thread Reader = new Thread(() =>
		{
			string strLine;
			while ((strLine = Console.ReadLine()) != null) Lines.Add(strLine);
			Lines.CompleteAdding();
		}) { IsBackground = true };
		Reader.Start();

		// Each pass waits up to 10 ms for a line, then runs one frame either way, so time keeps
		// passing with no input; when input ends and the queue is empty, IsCompleted becomes true
		// and the loop stops.
		while (!Application.bQuit)
		{
			if (Lines.TryTake(out string strLine, 10))
			{
				Console.WriteLine(Command(Scene, strLine));
				Console.Out.Flush();
			}
			else if (Lines.IsCompleted)
				break;
			Engine.Frame();
		}
	}

	/// <summary>Runs one typed command and returns what it answers.</summary>
	public static string Command(GameScene Scene, string strLine)
	{
		// Runs of spaces are dropped: "  click   Home " becomes ["click", "Home"]; only the
		// command word is matched ignoring case.
		string[] arrWord = strLine.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (arrWord.Length == 0) return string.Empty;
		// A missing argument, a bad number, or a card index outside 0 to 51 ("touch 60") throws
		// one of the caught exceptions and answers with the usage hint.
		try
		{
			switch (arrWord[0].ToLowerInvariant())
			{
				case "help": return HELP;
				case "screen": return Screen(Scene);
				case "click": return Click(Scene, arrWord[1]);
				case "touch":
					GameObject CardObj = Scene.arrCard[int.Parse(arrWord[1])].gameObject;
					CardObj.SendMessage("OnMouseDown");
					Engine.Run(0.3f);
					return "touched card " + arrWord[1];
				case "drag": return Drag(Scene, arrWord[1], float.Parse(arrWord[2]));
				case "back":
					// A finger holds the key for about a tenth of a second.
					Input.arrHeldKey.Add(KeyCode.Escape);
					Engine.Run(0.1f);
					Input.arrHeldKey.Remove(KeyCode.Escape);
					Engine.Run(0.2f);
					return "back key";
				case "pause":
					Engine.Broadcast("OnApplicationPause", true);
					return "paused";
				case "resume":
					Engine.Broadcast("OnApplicationPause", false);
					return "resumed";
				case "wait":
					Engine.Run(float.Parse(arrWord[1]));
					return "waited " + arrWord[1] + " s";
				// After saving prefs, Application.Quit sets the flag the Main loop checks.
				case "quit":
					Engine.Broadcast("OnApplicationQuit");
					PlayerPrefs.Save();
					Application.Quit();
					return "quit";
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			return "usage: see help";
		}
		return "unknown command; type help";
	}

	public static string Click(GameScene Scene, string strName)
	{
		// Names match ignoring case; a hidden button and a disabled one are turned away with
		// different answers.
		Button Btn = Scene.dicButton.Values.FirstOrDefault(b => b.name.Equals(strName, StringComparison.OrdinalIgnoreCase));
		if (Btn == null) return "no button " + strName;
		if (!Btn.gameObject.activeInHierarchy) return strName + " is not on the screen";
		if (!Btn.enabled) return strName + " does not answer";
		Btn.onClick.Invoke();
		Engine.Run(0.2f);
		return "clicked " + Btn.name;
	}

	/// <summary>Drags a list as a finger does: begin, move over a few frames, release.</summary>
	public static string Drag(GameScene Scene, string strList, float fDistance)
	{
		// With no matching key FirstOrDefault gives a default pair whose Value is null, caught
		// just below.
		ScrollRectSnapManager Snap = Scene.dicScroll.FirstOrDefault(kv => kv.Key.Equals(strList, StringComparison.OrdinalIgnoreCase)).Value;
		if (Snap == null || !Snap.gameObject.activeInHierarchy) return "no list " + strList + " on the screen";
		Snap.StartDrag();
		for (int i = 0; i < 10; i++)
		{
			// The distance is split over ten frames: -500 moves the panel -50 units per frame.
			Snap.PanelRectTrans.anchoredPosition += new Vector2(fDistance / 10f, 0f);
			Engine.Frame();
		}
		Snap.EndDrag();
		Engine.Run(0.5f);
		return "dragged " + strList;
	}

	public static string Screen(GameScene Scene)
	{
		StringBuilder sb = new StringBuilder();
		// A list shows only the item at its centre; the others are scrolled out of sight.
		var arrHidden = Scene.dicScroll.Values.SelectMany(Snap => Snap.arrImgRectTras.OrderBy(r => Math.Abs(r.position.x - Snap.CenterRectTrans.position.x)).Skip(1)).ToList();
		foreach (GameObject CanvasObj in Scene.arrCanvasObj.Where(c => c.activeInHierarchy))
		{
			sb.AppendLine("== " + CanvasObj.name + " ==");
			StringBuilder sbButton = new StringBuilder();
			// IsChildOf is also true for the hidden item itself, so its own components are skipped
			// too.
			foreach (Behaviour Part in CanvasObj.GetComponentsInChildren<Behaviour>().Where(p => !arrHidden.Any(h => p.transform.IsChildOf(h))))
			{
				// Texts that are disabled, nearly transparent or empty are left out; buttons are
				// gathered onto one line, disabled ones marked (off).
				if (Part is Text Label && Label.enabled && Label.color.a > 0.01f && Label.text.Length > 0)
					sb.AppendLine("  " + Label.name + ": " + Label.text.Replace("\n", " / "));
				else if (Part is Button Btn)
					sbButton.Append(" [" + Btn.name + (Btn.enabled ? "]" : " (off)]"));
			}
			if (sbButton.Length > 0) sb.AppendLine("  buttons:" + sbButton);
			if (CanvasObj == Scene.GameCanvasMgr.gameObject) sb.Append(Board(Scene));
		}
		return sb.ToString().TrimEnd();
	}

	/// <summary>The cards on the table: face-up board cards by number, the hand card, the deck.</summary>
	static string Board(GameScene Scene)
	{
		// Card numbers 1 to 13 index the string from 0: 1 gives A, 10 gives T, 13 gives K.
		string Number(CardManager Card) => Card.IsJokerCard() ? "Joker" : "A23456789TJQK"[Card.GetCardNumber() - 1].ToString();
		string Name(CardManager Card) => Card.IsCardOpen() ? Number(Card) : "##";
		// Board cards are listed row by row along z, then left to right by x; face-down ones show
		// as ##.
		var arrBoard = Scene.arrCard.Where(c => c.GetCardState() == CardState.Board).OrderBy(c => c.GetCardPosition().z).ThenBy(c => c.GetCardPosition().x);
		// The hand card is the highest of the Current cards by y, the top of that pile.
		CardManager Hand = Scene.arrCard.Where(c => c.GetCardState() == CardState.Current).OrderBy(c => c.GetCardPosition().y).LastOrDefault();
		// Sorted by y, so the last entry is the deck's top card.
		var arrDeck = Scene.arrCard.Where(c => c.GetCardState() == CardState.Deck).OrderBy(c => c.GetCardPosition().y).ToList();
		return "  board: " + string.Join(" ", arrBoard.Select(c => c.GetCardIndex() + "=" + Name(c))) + "\n" +
		       "  hand: " + (Hand == null ? "-" : Hand.GetCardIndex() + "=" + Number(Hand)) +
		       "   deck top: " + (arrDeck.Count == 0 ? "-" : arrDeck[arrDeck.Count - 1].GetCardIndex().ToString()) + " (" + arrDeck.Count + " cards)\n";
	}
}
