using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the whole story as a chain of scenes. Each button callback clears the panel, sets new text
/// and buttons, and changes luck, day or money.
/// </summary>
public class GamePlay : MonoBehaviour
{

	static GamePlay singleton= null;

	private string chatMessage;
	/// <summary>
	/// Luck is reset to 0 each day. Five daily choices can each add 1: refusing the shower, left
	/// brushing, blue underwear, the troll doll and the left tap. This gives a range of 0 to 5 on
	/// days 1 to 7.
	/// </summary>
	private int luck;
	// measures progress from -5 (unlucky) to 0 to 5 (lucky)
	private int day;
	// measures the level of the active day, from 1 (first day) to 7 (last day)
	private int money_goal = 100000;
	// amount of money demon wants the player to achieve
	private int money = 10000;
	// amount of money player currently has

	// Use this for initialization
	void
	Start ()
	{//sets up game start variables
		singleton = this;
	}

	public static GamePlay getSingleton () {
		return singleton;
	}

	void OnDestroy () {
		if (singleton == this) {
			singleton = null;
		}
	}

	public int getLuck ()
	{ // accessor method for the luck value
		return luck;
	}

	public int getMaxLuck ()
	{ // accessor method for the max luck value
		return 5;
	}

	public int getDay ()
	{ // accessor method for the day value
		return day;
	}

	public int getMoney ()
	{ // accessor method for the money value
		return money;
	}

	// Update is called once per frame
	void
	Update ()
	{//this function kick starts the first scene displayed upon loading the game
		// The first scene is built here rather than in Start. Unity runs every Start before any
		// Update, so the panel and audio instances exist by this point. Disabling the component
		// makes this run only once.
		enabled = false;
		scene_Welcome ();
	}

	public void action_PlayGame (string arg)
	{//links to function to start the casino portion of the game
		UIController.getSingleton ().showGameUI ();
		scene_CasinoPeople ();
	}

	public void action_CasinoChat (string who)
	{//handles assigning dialogue to buttons on the casino screen
		if (who == "Bob") {
			chatMessage = "You talk to Bob, who says, \"I think that my blue underwear is lucky.\"";
		} else if (who == "Jeff") {
			chatMessage = "You talk to Jeff, who says, \"I think that my Rabbits Foot charm is unlucky.\"";
		} else if (who == "Dylan") {
			chatMessage = "You talk to Dylan, who says, \"I think that hitting the Left Side of the Slot Machine is lucky.\"";
		} else if (who == "Aeries") {
			chatMessage = "You talk to Aeries, who says, \"Its funny watching all the crazy people and the rituals they concoct.\"";
		} else { // sets default dialogue for anyone without a line of their own
			chatMessage = "I'm sure I had something important to say, but I forgot what it was...";
		}
		scene_CasinoInChat ();
	}

	public void scene_CasinoPeople ()
	{//sets up the casino people scene
		PanelDecisionTemplate pdt = PanelDecisionTemplate.getSingleton ();
		PanelButtonsArray pba = PanelButtonsArray.getSingleton ();
		Rooms.ClearScene ();
		pba.clearButtons ();
		// Clears the previous chat so that an old line cannot show after returning from the
		// morning.
		chatMessage = string.Empty;
		Rooms.ShowCasino ("people");
		pba.addButton (new ButtonInfo ("Talk With Bob", action_CasinoChat, "Bob"));
		pba.addButton (new ButtonInfo ("Talk With Jeff", action_CasinoChat, "Jeff"));
		pba.addButton (new ButtonInfo ("Talk With Dylan", action_CasinoChat, "Dylan"));
		pba.addButton (new ButtonInfo ("Talk With Aeries", action_CasinoChat, "Aeries"));
		pdt.SetText ("You walk through the Casino, who do you want to chat with?");
	}

	public void scene_Welcome ()
	{ // sets up the Home screen of the game
		UIController.getSingleton ().showMainMenuUI ();//sets flag for UI changes in the Game Controller
		PanelDecisionTemplate pdt = PanelDecisionTemplate.getSingleton ();//gets panel seen in the UI
		PanelButtonsArray pba = PanelButtonsArray.getSingleton ();//gets the buttons panel from the UI
		Rooms.ClearScene ();//clears the displayed image and sets it to neutral
		Rooms.ShowMenuScreen ();//loads the pixelated menu background image
		pba.clearButtons ();//clears any buttons present in the UI that we don't want
		// Day 0 marks the prologue. Several scenes branch on it: only expensive slots are offered,
		// there is a fixed loss, and the demon appears.
		day = 0; // resets the game for a new playthrough
		// On day 0 the spin result is overwritten anyway, so this value only affects the luck
		// slider, which shows 0 before day 1.
		luck = -1000; // EDIT FOR BALANCING:
		// luck starts at -1000 before the first day
		money = 10000; // EDIT FOR BALANCING:
		// default amount of money at the start of the game
		pdt.SetText ("Welcome to The Devil Went Down To Vegas!");//sets the text for the scene
		pba.addButton (new ButtonInfo ("Play Game", action_PlayGame, string.Empty));//links button to the action when pushed
		pba.addButton (new ButtonInfo ("Credits", actionScene_Credits, string.Empty));
	}

	void actionScene_Credits (string arg)
	{ // displays the Credits for TDWDTV
		UIController.getSingleton ().showMainMenuUI ();
		PanelDecisionTemplate pdt = PanelDecisionTemplate.getSingleton ();
		PanelButtonsArray pba = PanelButtonsArray.getSingleton ();
		Rooms.ClearScene ();
		Rooms.ShowMenuScreen ();
		pba.clearButtons ();
		string NL = "\n";
		string OutputText = string.Empty;
		OutputText += "The Devil Went Down To Vegas! Version 1.1" + NL;
		OutputText += "by Team Sample Crew for the 2016 Global Game Jam!" + NL;
		OutputText += NL;
		OutputText += "Programming: Alex Sample and Jordan Example" + NL;
		OutputText += "UX and Writing: Casey Placeholder" + NL;
		OutputText += "3D Art & Textures: Morgan Demo" + NL;
		OutputText += "Music & SFX: Riley Testperson" + NL;
		pdt.SetText (OutputText);
		pba.addButton (new ButtonInfo ("Back", action_RestartGame, string.Empty));
	}

	public void scene_Morning ()
	{ // displays the "morning" screen, where the player wakes up,
	// and sets up the game for a new day
		UIController.getSingleton ().showGameUI ();
		PanelDecisionTemplate pdt = PanelDecisionTemplate.getSingleton ();
		PanelButtonsArray pba = PanelButtonsArray.getSingleton ();
		Rooms.ClearScene ();
		pba.clearButtons ();
		Rooms.ShowBedroom ("bed");
		pba.addButton (new ButtonInfo ("Start your day", actionScene_Shower, string.Empty));
		// Day runs from 1 to 7 here, because EndOfDay sends day 8 to the ending instead.
		string OutputText = "You wake up. It is day " + day;
		// EDIT FOR BALANCING: if day = 7, print final day Flavortext
		if (day == 7) {
			OutputText += "\nReminder: this is the last day to earn enough money!";
		}
		pdt.SetText (OutputText);
	}

	public void actionScene_Shower (string arg)
	{ // copy this function for each new scene; this function is an example
		// to increment luck value: 'luck++;'
		// to decrement luck value: 'luck--;'
		PanelDecisionTemplate pdt = PanelDecisionTemplate.getSingleton ();
		PanelButtonsArray pba = PanelButtonsArray.getSingleton ();
		Rooms.ClearScene ();
		pba.clearButtons ();
		Rooms.ShowBedroom ("shower");
		// Taking the shower passes an empty argument, which adds no luck.
		pba.addButton (new ButtonInfo ("Yes", action_takeShower, string.Empty));
		// Refusing the shower is the lucky choice. The "lucky" argument is passed on and counted
		// in BrushTeeth.
		pba.addButton (new ButtonInfo ("No", actionScene_BrushTeeth, "lucky"));
		string OutputText = "Take a Shower?";
		pdt.SetText (OutputText);
	}

	void handleLuck (string luckResult)
	{// passes the value argument that was selected to the luck system and increments the value
		// Any argument other than "lucky", including an empty one, leaves luck unchanged.
		if (luckResult == "lucky") {
			luck++;
		}
	}

	void action_takeShower (string luckResult)
	{//applies both the sound factor of showering to the day and cycles into the next scene
		AudioController.getSingleton().playSFX("shower");
		actionScene_BrushTeeth (luckResult);
	}

	public void actionScene_BrushTeeth (string luckResult)
	{ // copy this function for each new scene; this function is an example
		// to increment luck value: 'luck++;'
		// to decrement luck value: 'luck--;'
		handleLuck (luckResult);//sends the argument onto luck system
		PanelDecisionTemplate pdt = PanelDecisionTemplate.getSingleton ();
		PanelButtonsArray pba = PanelButtonsArray.getSingleton ();
		Rooms.ClearScene ();
		pba.clearButtons ();
		Rooms.ShowBedroom ("mirror");
		ButtonInfo.ButtonCallback bc = actionScene_pickUnderwear;
		pba.addButton (new ButtonInfo ("Left", bc, "lucky"));
		pba.addButton (new ButtonInfo ("Right", bc, string.Empty));
		string OutputText = "Start brushing your teeth on which side?";
		pdt.SetText (OutputText);
	}

	public void actionScene_pickUnderwear (string luckResult)
	{ // copy this function for each new scene; this function is an example
		// to increment luck value: 'luck++;'
		// to decrement luck value: 'luck--;'
		handleLuck (luckResult);//sends luck result to the luck system
		PanelDecisionTemplate pdt = PanelDecisionTemplate.getSingleton ();
		PanelButtonsArray pba = PanelButtonsArray.getSingleton ();
		Rooms.ClearScene ();
		pba.clearButtons ();
		Rooms.ShowBedroom ("clothing");
		ButtonInfo.ButtonCallback bc = actionScene_pickCharm;
		pba.addButton (new ButtonInfo ("Blue", bc, "lucky"));
		pba.addButton (new ButtonInfo ("Plaid", bc, string.Empty));
		string OutputText = "Wear what color underwear?";
		pdt.SetText (OutputText);
	}

	public void actionScene_pickCharm (string luckResult)
	{ // copy this function for each new scene; this function is an example
		// to increment luck value: 'luck++;'
		// to decrement luck value: 'luck--;'
		AudioController.getSingleton().playSFX("shoes");
		handleLuck (luckResult);//sends luck result to the luck system
		PanelDecisionTemplate pdt = PanelDecisionTemplate.getSingleton ();
		PanelButtonsArray pba = PanelButtonsArray.getSingleton ();
		Rooms.ClearScene ();
		pba.clearButtons ();
		Rooms.ShowBedroom ("dresser");
		ButtonInfo.ButtonCallback bc = actionScene_pickSideToTap;
		pba.addButton (new ButtonInfo ("Rabbit's Foot", bc, string.Empty));
		pba.addButton (new ButtonInfo ("Troll Doll", bc, "lucky"));
		string OutputText = "Use Which Charm?";
		pdt.SetText (OutputText);
	}

	public void actionScene_pickSideToTap (string luckResult)
	{ // copy this function for each new scene; this function is an example
		// to increment luck value: 'luck++;'
		// to decrement luck value: 'luck--;'
		handleLuck (luckResult);//sends luck result to the luck system
		PanelDecisionTemplate pdt = PanelDecisionTemplate.getSingleton ();
		PanelButtonsArray pba = PanelButtonsArray.getSingleton ();
		Rooms.ClearScene ();
		pba.clearButtons ();
		Rooms.ShowBedroom ("dresser");
		ButtonInfo.ButtonCallback bc = action_afterPickTap;
		pba.addButton (new ButtonInfo ("Left", bc, "lucky"));
		pba.addButton (new ButtonInfo ("Right", bc, string.Empty));
		string OutputText = "Which side of the slot machine will you plan to tap?";
		pdt.SetText (OutputText);
	}

	void action_afterPickTap (string luckResult)
	{//sends luck result to the luck system and teleports to next scene
		handleLuck (luckResult);
		scene_CasinoPeople ();
	}

	public void scene_CasinoInChat ()
	{ // copy this function for each new scene; this function is an example
		// to increment luck value: 'luck++;'
		// to decrement luck value: 'luck--;'
		PanelDecisionTemplate pdt = PanelDecisionTemplate.getSingleton ();
		PanelButtonsArray pba = PanelButtonsArray.getSingleton ();
		Rooms.ClearScene ();
		pba.clearButtons ();
		Rooms.ShowCasino ("people");
		ButtonInfo continueCasino = new ButtonInfo ("Continue to Slot Machines.", actionScene_FinishChatting, string.Empty);
		pba.addButton (continueCasino);
		string OutputText = string.Empty + chatMessage;
		pdt.SetText (OutputText);
	}

	void actionScene_FinishChatting (string arg)
	{ // copy this function for each new scene; this function is an example
		PanelDecisionTemplate pdt = PanelDecisionTemplate.getSingleton ();
		PanelButtonsArray pba = PanelButtonsArray.getSingleton ();
		Rooms.ClearScene ();
		pba.clearButtons ();
		Rooms.ShowCasino ("slots");
		// Penny slots are hidden on day 0, so the prologue always goes through the expensive
		// machine and its scripted loss.
		if (day > 0) {
			pba.addButton (new ButtonInfo ("Penny Slots", actionScene_PlaySlots, "0"));
		}
		pba.addButton (new ButtonInfo ("Expensive Slots", actionScene_PlaySlots, "5"));
		string OutputText = "Play a slot machine?";
		pdt.SetText (OutputText);
	}

	void actionScene_PlaySlots (string strRisk)
	{// sets up a generic structure for the location of playing slots that can be altered for the variation of money
		PanelDecisionTemplate pdt = PanelDecisionTemplate.getSingleton();
		PanelButtonsArray pba = PanelButtonsArray.getSingleton();
		Rooms.ClearScene();
		pba.clearButtons();
		AudioController.getSingleton().playSFX("slots");
		Rooms.ShowCasino ("slots");

		int moneyWon = 0;
		int slotRisk = int.Parse(strRisk);
		// should be between 0 (min risk) to 5 (max risk).
		float amountWon = (luck - (slotRisk - 1)) * Mathf.Pow(10f, slotRisk);
		// luck at or above the risk level wins money, below it loses money,
		// scaled by a power of ten for each risk level
		moneyWon = (int)(Mathf.Floor (amountWon));
		// takes the final amount of money won on slots and casts it to an integer for display

		if (day == 0) {
			// This scripted loss replaces the formula result on the prologue spin.
			moneyWon = -1000000; // EDIT FOR BALANCING: this modifies the amount of money
			// lost on day 0
			pdt.SetText ("You lost One Million Dollars!!!");
			pba.addButton (new ButtonInfo ("Return to Your Room", actionScene_DemonVisit, string.Empty));
		} else {
			string OutputPretext = string.Empty;
			if (moneyWon > 0) {
				OutputPretext = "earned";
			} else {
				OutputPretext = "lost";
			}
			pdt.SetText ("You " + OutputPretext + " " + GameUtil.formatGameCurrency(moneyWon));
			// This tests the money held after this spin, and is skipped on day 7, where the day ends
			// normally.
			if (day < 7 && money + moneyWon >= money_goal) {
				pba.addButton (new ButtonInfo ("Return to Your Room", actionScene_DemonImpressed, string.Empty));
			}
			else {
				pba.addButton (new ButtonInfo ("Return to Your Room", action_EndOfDay, string.Empty));
			}
		}
		// Money is applied after the buttons are built, but before any of them can be clicked.
		money += moneyWon;
		// update the player's money
	}

	void actionScene_DemonImpressed (string arg)
	{//if the player reaches the maximum before the end of a week,
	// the demon is impressed and asks if the player would like to skip the week
		PanelDecisionTemplate pdt = PanelDecisionTemplate.getSingleton ();
		PanelButtonsArray pba = PanelButtonsArray.getSingleton ();
		Rooms.ClearScene ();
		pba.clearButtons ();
		Rooms.ShowBedroom ("demon");
		string NL = "\n";
		string OutputText = string.Empty;
		OutputText += "DEMON: I'm Impressed! " + NL;
		OutputText += "You seem to have achieved your goal early, " + NL;
		OutputText += "are you going to take it easy now?" + NL;
		pdt.SetText (OutputText);
		pba.addButton (new ButtonInfo ("Take It Easy", actionScene_JumpToEndGame, string.Empty));
		pba.addButton (new ButtonInfo ("Ignore Demon", action_EndOfDay, string.Empty));
	}

	void actionScene_DemonVisit (string arg)
	{//if the player ends day 0, the demon comes to visit the player
		PanelDecisionTemplate pdt = PanelDecisionTemplate.getSingleton ();
		PanelButtonsArray pba = PanelButtonsArray.getSingleton ();
		Rooms.ClearScene ();
		pba.clearButtons ();
		Rooms.ShowBedroom ("demon");
		string NL = "\n"; // placeholder for Next Line
		string OutputText = string.Empty;
		string nextChapter = null;
		// The chapter index is carried in the button argument. Empty starts the talk, "1" to "4"
		// step through it, and after "4" the accept button appears.
		if (arg == string.Empty) {
			OutputText += "“You’re in luck, friend.  I’ve been watching you…”" + NL;
			OutputText += NL;
			OutputText += "Who are you??" + NL;
			OutputText += NL;
			OutputText += "“I’m a friend.”" + NL;
			OutputText += NL;
			nextChapter = "1";
		}
		else if (arg == "1") {
			OutputText += "How did you get in my hotel room?? I’m calling security so you’d better just lea-" + NL;
			OutputText += NL;
			OutputText += "“They can’t help you, but I can.”" + NL;
			OutputText += NL;
			OutputText += "Shit I can’t find my phone!" + NL;
			OutputText += NL;
			nextChapter = "2";
		}
		else if (arg == "2") {
			OutputText += "“You’ve lost everything; your money, your house, your control.”" + NL;
			OutputText += NL;
			OutputText += "… Just get out." + NL;
			OutputText += NL;
			OutputText += "“I am going to help you.  I will get your house back, and all you need to do is pay me back the money in 7 days.”" + NL;
			OutputText += NL;
			nextChapter = "3";
		}
		else if (arg == "3") {
			OutputText += "Yeah right, why would you even do that?" + NL;
			OutputText += NL;
			OutputText += "“I have my reasons.”" + NL;
			OutputText += NL;
			OutputText += "And if I can’t get you the money in 7 days?" + NL;
			OutputText += NL;
			nextChapter = "4";
		}
		else if (arg == "4") {
			OutputText += "“Then it is my turn to be lucky, because your soul will then belong to me.”" + NL;
			OutputText += NL;
			OutputText += "Do those even exis-" + NL;
			OutputText += NL;
			OutputText += "“Do you accept the offer?”" + NL;
			OutputText += NL;
			nextChapter = null;
		}
		else {
			Debug.LogError ("unhangled arg for actionScene_DemonVisit: '" + arg + "'!");
		}
		pdt.SetText (OutputText);
		if (nextChapter == null) {
			pba.addButton (new ButtonInfo ("Sure, what've I got to lose?", action_DemonZerosMoney, string.Empty));
		}
		else {
			pba.addButton (new ButtonInfo ("(Next)", actionScene_DemonVisit, nextChapter));
		}
	}

	void action_DemonZerosMoney (string arg)
	{// EDIT FOR BALANCING: once the player accepts the demon's offer,
		// the money is reset to 0 and the day ends
		money = 0;
		action_EndOfDay (arg);
	}

	void action_EndOfDay (string arg)
	{ // end of day teleport / progression handling function
		// Luck is reset before the day advances, so every morning starts at 0 no matter how the
		// day ended.
		luck = 0; // EDIT FOR BALANCING: Sets the 'starting luck' at the beginning of a new day to 0
		day++; // day counter progress
		Debug.Log ("day = " + day);
		// Day 8 means seven played days have passed, so the ending is shown instead of a morning.
		if (day > 7) {
			scene_EndGame ();
		} else {
			scene_Morning ();
		}
	}

	void actionScene_JumpToEndGame (string arg)
	{ // EDIT FOR BALANCING: jumps straight to the end game
		// Day is forced to 7 so the counters are consistent with a finished week. The outcome
		// still depends only on money against the goal.
		day = 7;
		scene_EndGame ();
	}

	void scene_EndGame ()
	{ // scene that displays when the player reaches the end of the week;
	// displays WinGame or LoseGame depending on the final money value,
	// compared to the demon's money_goal
		PanelDecisionTemplate pdt = PanelDecisionTemplate.getSingleton ();
		PanelButtonsArray pba = PanelButtonsArray.getSingleton ();
		// clears the scene, and sets up the demon image
		Rooms.ClearScene ();
		pba.clearButtons ();
		Rooms.ShowBedroom ("demon");
		string OutputText = "You reach the end of the week, ";
		// Reaching exactly the goal counts as a good end.
		if (money < money_goal) {
			OutputText += "...and you are still short of money, so the demon steals your soul. \nBAD END!";
		} else {
			OutputText += "...and you are able to buy back your soul from the demon! YAY! \nGOOD END!";
		}
		pdt.SetText (OutputText);
		pba.addButton (new ButtonInfo ("Replay", action_RestartGame, string.Empty));
	}

	public void action_RestartGame (string arg)
	{ // returns to the welcome screen to start a new playthrough
		scene_Welcome ();
	}
}
