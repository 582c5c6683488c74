/*
 * Drives the game through the host and checks the printed screen text. Each test starts a scene
 * with Host.Start, then uses Press to turn a button label into its listed number for Host.Step.
 * ToSlots and Prologue restart the game through Host.Start. PlayDay carries on from the bedroom
 * screen, so it must come after Prologue or after a return to the room. Host and engine keep the
 * scene in static fields, and only Host.Start clears them for a fresh game.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds the scene with the start's own code and plays it through the numbered buttons.
/// </summary>
public class GameTests {

	/// <summary>
	/// Presses the first button whose label equals the text exactly, by its 1-based number. A
	/// missing label fails the test instead of printing Step's message.
	/// </summary>
	static string Press (string label) {
		Button[] buttons = UnityEngine.Object.FindObjectsOfType<Button> ();
		int i = Array.FindIndex (buttons, b => b.gameObject.GetComponentInChildren<Text> ().text == label);
		Assert.True (i >= 0, "no button " + label);
		return Host.Step ((i + 1).ToString ());
	}

	static string ToSlots () {
		Host.Start (false);
		Press ("Play Game");
		Press ("Talk With Bob");
		return Press ("Continue to Slot Machines.");
	}

	/// <summary>
	/// Plays the scripted first loss and accepts the offer, which ends on day 1 in the bedroom with
	/// $0.00.
	/// </summary>
	static string Prologue () {
		ToSlots ();
		Press ("Expensive Slots");
		Press ("Return to Your Room");
		for (int i = 0; i < 4; i++) {
			Press ("(Next)");
		}
		return Press ("Sure, what've I got to lose?");
	}

	// Makes the first choices of the morning lucky, talks to Bob and plays the slots.
	static string PlayDay (int lucky, string slots) {
		Press ("Start your day");
		// lucky counts the lucky answers, taken in order. With lucky 2 the choices are No, Left,
		// Plaid, Rabbit's Foot and Right, which the slots test reads back as Luck 0.4.
		Press (lucky > 0 ? "No" : "Yes");
		Press (lucky > 1 ? "Left" : "Right");
		Press (lucky > 2 ? "Blue" : "Plaid");
		Press (lucky > 3 ? "Troll Doll" : "Rabbit's Foot");
		Press (lucky > 4 ? "Left" : "Right");
		Press ("Talk With Bob");
		Press ("Continue to Slot Machines.");
		return Press (slots);
	}

	[Fact]
	public void WelcomeShowsTitleAndMenuOverTheLogo () {
		string s = Host.Start (false);
		Assert.Contains ("camera 7: Logo x1\nmusic: casinoBGM", s);
		Assert.Contains ("Welcome to The Devil Went Down To Vegas!\n1) Play Game\n2) Credits\n", s);
		Assert.DoesNotContain ("Money", s);
	}

	[Fact]
	public void CreditsGoBackToWelcome () {
		Host.Start (false);
		Assert.Contains ("by Team Sample Crew", Press ("Credits"));
		Assert.Contains ("Welcome to The Devil Went Down To Vegas!", Press ("Back"));
	}

	[Fact]
	public void EachGamblerInTheCasinoSaysTheirLine () {
		foreach (string who in new [] { "Bob", "Jeff", "Dylan", "Aeries" }) {
			Host.Start (false);
			string s = Press ("Play Game");
			Assert.Contains ("camera 6: CasinoRoom x1, SlotMachine x18, PlayerGambler x1, OtherGambler x4", s);
			s = Press ("Talk With " + who);
			Assert.Contains ("You talk to " + who + ", who says", s);
			Assert.Contains ("1) Continue to Slot Machines.", s);
		}
	}

	[Fact]
	public void PrologueLosesAMillionAndTheDemonsOfferZerosTheMoney () {
		string s = ToSlots ();
		Assert.Contains ("1) Expensive Slots\n2) Reset", s);
		s = Press ("Expensive Slots");
		Assert.Contains ("last effect: sfxSlotMachine", s);
		// The starting $10,000 less the million gives -$990,000.00, which is shown in red.
		Assert.Contains ("Money: -$990,000.00 (red)", s);
		Assert.Contains ("You lost One Million Dollars!!!", s);
		Assert.Contains ("Who are you??", Press ("Return to Your Room"));
		for (int i = 0; i < 3; i++) {
			Press ("(Next)");
		}
		Assert.Contains ("Do you accept the offer?", Press ("(Next)"));
		s = Press ("Sure, what've I got to lose?");
		Assert.Contains ("Day: 1 | Money: $0.00 (green)", s);
		Assert.Contains ("You wake up. It is day 1\n", s);
	}

	[Fact]
	public void EachLuckyMorningChoiceRaisesLuck () {
		string s = Prologue ();
		Assert.Contains ("camera 5: BedRoom x1\nmusic: hotelBGM", s);
		Assert.Contains ("Take a Shower?", Press ("Start your day"));
		// Yes is the unlucky shower answer, so luck stays 0.0. Each of the next four lucky answers
		// then adds 0.2, reaching 0.8.
		s = Press ("Yes");
		Assert.Contains ("last effect: sfxShower", s);
		Assert.Contains ("Luck: 0.0", s);
		Assert.Contains ("Luck: 0.2", Press ("Left"));
		s = Press ("Blue");
		Assert.Contains ("last effect: sfxShoes", s);
		Assert.Contains ("Luck: 0.4", s);
		Assert.Contains ("Luck: 0.6", Press ("Troll Doll"));
		Assert.Contains ("Luck: 0.8", Press ("Left"));
	}

	[Fact]
	public void SlotsPayByLuckAndRisk () {
		Prologue ();
		string s = PlayDay (2, "Penny Slots");
		// Penny slots at luck 0.4 pay $3.00 on top of the $0.00 that the prologue left.
		Assert.Contains ("Money: $3.00 (green) | Luck: 0.4", s);
		Assert.Contains ("You earned $3.00", s);
		Press ("Return to Your Room");
		s = PlayDay (0, "Expensive Slots");
		// $3.00 less $400,000 is -$399,997.00. The loss message prints the amount with its own
		// minus sign.
		Assert.Contains ("Money: -$399,997.00 (red)", s);
		Assert.Contains ("You lost -$400,000.00", s);
	}

	[Fact]
	public void DemonIsImpressedOnlyWhenTheMoneyHeldReachesTheGoal () {
		Prologue ();
		// The first day's result is not checked; only the two $100,000 wins that follow it are.
		PlayDay (3, "Expensive Slots");
		Press ("Return to Your Room");
		Assert.Contains ("You earned $100,000.00", PlayDay (5, "Expensive Slots"));
		// After one such win the demon does not appear yet, so the room goes straight to day 3.
		// After the second win it does appear.
		Assert.Contains ("It is day 3", Press ("Return to Your Room"));
		PlayDay (5, "Expensive Slots");
		Assert.Contains ("DEMON: I'm Impressed!", Press ("Return to Your Room"));
		Assert.Contains ("It is day 4", Press ("Ignore Demon"));
		PlayDay (5, "Expensive Slots");
		Press ("Return to Your Room");
		Assert.Contains ("GOOD END!", Press ("Take It Easy"));
	}

	[Fact]
	public void WeekEndsOnDayEightByTheMoneyAgainstTheGoal () {
		Prologue ();
		for (int day = 1; day < 7; day++) {
			PlayDay (0, "Penny Slots");
			Press ("Return to Your Room");
		}
		// Screen rereads the current view with no click and no frame.
		Assert.Contains ("It is day 7\nReminder: this is the last day to earn enough money!", Host.Screen ());
		PlayDay (0, "Penny Slots");
		Assert.Contains ("BAD END!", Press ("Return to Your Room"));
		// Replay resets the money inside the same scene. Prologue then restarts everything with
		// Host.Start for the second week.
		Press ("Replay");
		Assert.Contains ("Money: $10,000.00", Press ("Play Game"));
		Prologue ();
		for (int day = 1; day < 7; day++) {
			PlayDay (4, "Expensive Slots");
			Press ("Return to Your Room");
		}
		// Six days at luck 0.8 and a seventh at full luck leave exactly $100,000.00, which gives
		// the good end.
		Assert.Contains ("Money: $100,000.00", PlayDay (5, "Expensive Slots"));
		Assert.Contains ("GOOD END!", Press ("Return to Your Room"));
	}

	[Fact]
	public void ResetReturnsToAFreshWelcome () {
		ToSlots ();
		Press ("Expensive Slots");
		// Reset is the HUD's button, listed after the slot choice.
		string s = Press ("Reset");
		Assert.Contains ("Welcome to The Devil Went Down To Vegas!", s);
		Assert.DoesNotContain ("Money", s);
		Assert.Contains ("Money: $10,000.00", Press ("Play Game"));
	}

	[Fact]
	public void PanelTestSceneShowsHelloPortraitCasinoAndGrid () {
		string s = Host.Start (true);
		// The test scene has no audio or HUD, so the portrait line comes straight after the camera
		// line.
		Assert.Contains ("camera 1: CasinoRoom x1, SlotMachine x18, PlayerGambler x1\n[Firefox_icon] I heart IE6 ^ ^\n1) Hello\n", s);
		// Two square prefabs give two rows of three, sharing the 300 by 300 panel.
		Transform grid = UnityEngine.Object.FindObjectsOfType<PanelButtons2DArray> ()[0].transform;
		Assert.Equal (6, grid.childCount);
		for (int i = 0; i < grid.childCount; i++) {
			// The squares were registered with empty labels, so each non-empty label was written
			// after cloning.
			Assert.NotEqual (string.Empty, grid.GetChild (i).gameObject.GetComponentInChildren<Text> ().text);
			// 150 is half of the grid's 300 width.
			Assert.Equal (150, grid.GetChild (i).GetComponent<RectTransform> ().sizeDelta.x);
		}
		// Debug.Log writes to the console, so the output is captured around the press and the real
		// writer is put back before asserting.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		Press ("Hello");
		Console.SetOut (console);
		Assert.Contains ("hello() invoked!", log.ToString ());
	}
}
