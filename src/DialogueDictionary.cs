/*
 * Holds the game's script as shared static data: a set of speaker names and, for each story beat,
 * a list of lines built by putting a speaker name and a colon before the spoken text. Scene
 * scripts read a list by field name and show its entries one at a time in list order, as the
 * Ending classes do with Ending1 through Ending5. Nothing here runs logic. All strings are
 * assembled once, when the class's static fields are first initialized.
 */
using System.Collections.Generic;

/// <summary>
/// Every member is public static and not readonly, so each list is one shared, mutable instance.
/// Adding, removing or reordering entries from any script changes what every later reader sees for
/// the rest of the run.
/// </summary>
class DialogueDictionary
{

	/// <summary>
	/// Speaker names are joined into the lists below during static initialization, which runs field
	/// initializers from top to bottom. These fields must stay above every list: a list placed
	/// earlier would read a still-null name, and string concatenation would silently drop it,
	/// giving a line such as ": It’s late". Reassigning a name at runtime does not rewrite lines
	/// that were already built.
	/// </summary>
	public static string Player = "Desu";
	public static string Friend = "Fudd";
	public static string Refugee = "Refugee";
	public static string Elder = "Elder";
	public static string Survivor = "Survivor";
	public static string Villain = "Ashe";
	public static string Helper = "Derpchu";
	/// <summary>
	/// Lines follow the pattern name, colon, space, text, so the second entry becomes "Desu: It’s
	/// late, we should get goin’ back". The Ending classes display the whole string as one text and
	/// do not split off the speaker.
	/// </summary>
	public static List<string> ForestDialogue = new List<string> () {
		Friend + ":… and then, my father said, that this is not a proper way of behaving for the son of the Elder.",
		Player + ": It’s late, we should get goin’ back",
		Friend + ": Yeah, right. However, we’ve got one more thing to do",
		Player + ": What?!",
		Friend + ": You forgot already, dude? We were supposed to get the water"
	};
	/// <summary>
	/// Names can also be inserted partway through a line, as in the third entry, where Player
	/// appears both as the speaker and as the person addressed.
	/// </summary>
	public static List<string> ForestDialogueToTheRiver = new List<string> () {
		Player + ": Well, water we waiting for?",
		Player + ": Hahaha",
		Friend + ": God dammit "+Player+", shut up!",
		Player + ": You love it, don’t you"
	};
	public static List<string> ForestDialogueToTheVillage = new List<string> () {
		Player + ": There’s still plenty of water back home. We’re far from running low",
		Friend + ": ...",
		Player + ": Tomorrow, I promise",
		Friend + ": Father’s gonna kill me",
		Player + ": You can always go by yourself",
		Friend + ": (SCARED) No way! I’m not going to go all by myself."
	};
	public static List<string> RiverDialogue = new List<string> () {
		Friend + ": Alright, we’re here, let’s get the water and be done with it. Forest is scary at night, we don’t want to be going late, right?",
		Friend + ": I’m so tired after all these errands… So tired…"
	};
	public static List<string> RiverDialogueWaterTogether = new List<string> () {
		Player + ": I was with you all the time. It’s only fair if we do this together",
		Player + ": Hand over a bucket"
	};
	public static List<string> RiverDialogueAlone = new List<string> () {
		Player + ": Well, I’m not so tired, I can do that, but do come with me"
	};
	/// <summary>
	/// Several River lists hold only one or two entries. For a reader that loops up to Count, as
	/// the Ending classes do, list length alone sets how many lines are shown, so adding an entry
	/// lengthens that beat without any code change.
	/// </summary>
	public static List<string> RiverDialogueYouGetIt = new List<string> () {
		Player + ": You’ll feel better after some exercise",
		Friend + ": Wait, we were supposed to do this together! "
	};
	public static List<string> RiverDialogueYouGetItAlright = new List<string> () {
		Player + ": Sorry, I forgot, let’s go"
	};
	public static List<string> RiverDialogueYouGetItNope = new List<string> () {
		Player + ": Your idea, your problem",
		Friend + ": That’s not the way you should treat a friend!"
	};
	public static List<string> RiverDialogueLookForStuff = new List<string> () {
		Friend + ": Hey, what are you doing?!",
		Player + ": Remember, few years back. We were playing here and found all kinds of human stuff. Let’s look around some more",
		Friend + ": Don’t take too long, we won’t make it before dark!",
		Player + ": You’re so spineless. Hey, there’s something"
	};
	public static List<string> RiverDialogueFoundStuff = new List<string> () {		
		Friend + ": What is that?",
		Player + ": Dunno, but it’s soft and nice to touch and… and…",
		Friend + ": Awesome. But we need to get going",
		Player + ": Right"
	};
	/// <summary>
	/// The fifth entry joins two speakers with " &amp; " before the colon, so it reads as one line
	/// spoken by both. Display code treats it like any other string.
	/// </summary>
	public static List<string> RiverDialogueSomeonesComing = new List<string> () {
		Refugee + ": *Puff*… *Puff*… ",
		Player + ": Hey! "+Refugee+"! What happened?!",
		Refugee + ": We… *pant* Were…  *pant*.",
		Refugee + ": We were assaulted!",
		Player + " & "+Friend+": WHAT?!",
		Friend + ": That is terrible. We have to run!",
		Friend + ": Let’s get out of here"
	};
	public static List<string> RiverDialogueWhatHappened = new List<string> () {
		Player + ": You have to tell us what happened!",
		Refugee + ": Terrible, It was terrible…",
		Refugee + ": Blood… Everywhere",
		Refugee + ": I can’t",
		Player + ": What was that?",
		Refugee + ": Wild beast with derpy eyes.",
		Player + ": Get somewhere safe."
	};
	public static List<string> RiverDialogueWeCantLeaveThem = new List<string> () {
		Player + ": They need our help!",
		Refugee + ": I’m not going back there!"
	};
	public static List<string> RiverDialogueEveryManForHimself = new List<string> () {
		Player + ": Run! Hide!"
	};
	public static List<string> RiverDialogueDecisionTime = new List<string> () {
		Friend + ": What do we do now? We should follow her!"
	};
	public static List<string> RiverDialogueDecisionTimeYes = new List<string> () {
		Player + ": There is nothing we can do. Let’s get out of here, as far as we can"
	};
	public static List<string> RiverDialogueDecisionTimeNo = new List<string> () {
		Player + ": What about the others?",
		Friend + ": Haven’t you heard her? Blood everywhere, there’s no one to save",
		Player + ": There might be. Run, I won’t blame you"
	};
	public static List<string> RiverDialogueComingWithYou = new List<string> () {
		Friend + ": I-I’m coming with ya."
	};
	/// <summary>
	/// The Refugee, Elder and Survivor fields hold the role word itself, so lines spoken by those
	/// characters begin with that word.
	/// </summary>
	public static List<string> VillageDialogue = new List<string> () {
		Friend + ": That… That is…",
		Friend + ": ...",
		Elder + ": Son…",
		Elder + ": The man… did that, it was..",
		Elder + ": Masked Villain of doom and despair",
		Friend + ": Rest now…",
		Elder + ": Useless… I’m done for…"
	};
	public static List<string> VillageDialogueRestInPeace = new List<string> () {
		Player + ": I’m sorry, but there is nothing I can do for you now. Your wounds are too grievous.",
		Elder + ": I understand…",
		Friend + ": Nooo…",
		Elder + ": Son… Take care of what’s left of this village...",
		Friend + ": ..."
		
	};
	public static List<string> VillageDialogueTryToHelpHim = new List<string> () {
		Player + ": Don’t move, I’ll help you",
		Elder + ": These wounds… They will not heal…",
		Friend + ": Father!",
		Elder + ": You need to take care of them… ",
		Friend + ": ..."
	};
	public static List<string> VillageDialogueLetsGo = new List<string> () {
		Player + ": Nothing can be done here. We need to move.",
		Friend + ": Father… Don’t leave me!",
		Elder + ": Take care of our people… ",
		Friend + ": ..."
	};
	public static List<string> VillageDialogueWhatToDo = new List<string> () {
		Friend + ": What… Should we do?"
	};
	public static List<string> VillageDialogueLookAround = new List<string> () {
		Player + ": Whatever that was, it is not around anymore. We can search for survivors, and help them.",
		Friend + ": Good thinking"
	};
	public static List<string> VillageDialogueFoundBackpack = new List<string> () {
		Friend + ": What is that?",
		Player + ": Don’t know, might be His",
		Player + ": If it is, he might be back for it",
		Friend + ": Oh no.",
		Friend + ": NO, NO, NO, NO, NO, NO!",
		Friend + ": I’m done. I’m gone. ‘Cause I don’t want to be the goner."
	};
	public static List<string> VillageDialogueFriendLeaves = new List<string> () {
		Player + ": WAIT!",
		Player + ": "+Friend+",take care of your people!"
	};
	public static List<string> VillageDialogueContinueSearch = new List<string> () {
		Player + ": There still might be survivors. I should help them."
	};
	/// <summary>
	/// Unlike the surrounding lists, this entry has no speaker prefix and reads as narration. It
	/// still contains the Player name, inserted partway through the sentence.
	/// </summary>
	public static List<string> VillageDialogueHelpingSurvivors = new List<string> () {
		"Meanwhile "+Player+" helps them survivors"
	};
	public static List<string> VillageDialogueSurvivorHelped = new List<string> () {
		Survivor + ": Thank you.",
		Survivor + ": What you see there is called a bag or something. The oppressor used it to store his stuff inside.",
		Player + ": What do you mean?",
		Survivor + ": What I mean is, put your hand inside, hold tight and pull out."
	};
	public static List<string> VillageDialogueGunInHand = new List<string> () {
		Player + ": Now, what do I do with that?",
		Survivor + ": I think I saw it one time in the past…",
		Survivor + ": It spits painful burn out of its hole, which brings death. If it hits the special point. Head, heart… I saw it one time…",
		Player + ": Is it all that man can do? Kill?",
		Survivor + ": You COULD stop him, with THAT, place the finger over there and pull",
		Player + ": There is still one very special someone I could help"
	};
	public static List<string> VillageDialogueChaseFriend = new List<string> () {
		Player + ": In his current state, he might get in trouble. I should follow him"
	};
	public static List<string> VillageDialogueEvacuate = new List<string> () {
		Player + ": You want to be the next victim? We have to run from here",
		Friend + ": What about the others?",
		Player + ": They'll manage"
	};
	public static List<string> VillageDialoguePartWays = new List<string> () {
		Player + ": Do what the old man has said, help your people.",
		Friend + ": I need help.",
		Player + ": You won’t get it from me",
		Friend + ": You mean, you would leave me?",
		Player + ": Damn straight!"
	};

	/// <summary>
	/// The fifth entry puts the Friend name at the end of the line instead of using it as the
	/// speaker prefix.
	/// </summary>
	public static List<string> LastSceneTeam = new List<string> () {
		Player + ": You psycho",
		Friend + ": I don’t want to be around when HE is back!",
		Player + ": If ever. We don’t know that.",
		Player + ": Meanwhile, there are people who count on you.",
		Player + ": Now, you are Elder,"+ Friend,
		Player + ": They are your people",
		Friend + ": And this is the life I want to preserve.",
		Friend + ": You might turn back, I won’t stop you"
	};
	public static List<string> LastSceneTeamIWillGoBack = new List<string> () {
		Player + ": Somone HAS TO take the responsibility",
		Friend + ": Be that way!"
	};
	public static List<string> LastSceneTeamIWillFollow = new List<string> () {
		Player + ": I can’t leave you alone",
		Player + ": I’m going with you"
	};
	/// <summary>
	/// Entries here switch among three speakers. The eighth entry joins Villain, a bare colon with
	/// no space, and then Helper, so the addressed name follows the colon directly.
	/// </summary>
	public static List<string> LastSceneSolo = new List<string> () {
		Player + ": I hear something",
		Villain + ": That is another tail to collection. You’ll make a perfect scarf",
		Villain + ": Yeepyeep",
		Player + ": Oh NO!",
		Player + ": What do we do.",
		Villain + ": Let me get the knife from my bag…",
		Villain + ": What the…? I must have left it somewhere earlier!",
		Villain + ":"+Helper+", why didn’t you remind me?",
		Helper + ": HurrDurr",
		Villain + ": You’re useless.",
		Player + ": I have to do something."
	};
	/// <summary>
	/// The angle-bracket segment is stored as part of the string like any other text in the line.
	/// </summary>
	public static List<string> LastSceneSoloHide = new List<string> () {
		Player + ": *Mumble* Gotta go… Fast… <achievement: SANIC>"
	};
	public static List<string> LastSceneSoloAimForLegs = new List<string> () {
		Villain + ": Oooh… Fuck!",
		Helper + ": Yeep?"
	};
	public static List<string> LastSceneSoloAimForHead = new List<string> () {
		Helper + ": Yeep?"
	};

	/// <summary>
	/// The Ending lists have no speaker prefix; each entry is a full caption that an Ending class
	/// shows by itself after clearing the previous one. A caption stays on screen for its length
	/// divided by that class's DialogueSpeed: "WHAT DO YOU DO NOW?" has 19 characters, so at a
	/// speed of 10 it stays 1.9 seconds.
	/// </summary>
	public static List<string> Ending1 = new List<string> () {
		"YOU ESCAPED. FOR THE MOMENT.",
		"WHAT DO YOU DO NOW?"
	};
	public static List<string> Ending2 = new List<string> () {
		"THINKING ONLY ABOUT YOURSELF, YOU LEFT EVERYONE BEHIND. THERE’S NO WE ANYMORE, IT’S JUST YOU.",
		"WHAT DO YOU DO NOW?"
	};
	/// <summary>
	/// Friend is appended right after the period of the first sentence, so whatever the name holds
	/// becomes the first word of the next sentence.
	/// </summary>
	public static List<string> Ending3 = new List<string> () {
		"YOU COME BACK, TO FIND THAT IT IS TOO LATE TO HELP ANYONE." + Friend + " WAS NEVER SEEN AGAIN.",
		"YOU ARE THE ONLY ONE.",
		"WHAT DO YOU DO NOW?"
	};

	/// <summary>
	/// Ending4 and Ending5 end with the same three captions, but each list holds its own entries,
	/// so editing one list leaves the other as it is.
	/// </summary>
	public static List<string> Ending4 = new List<string> () {
		"DUE TO YOUR FINDINGS, AND VALIANT EFFORTS YOU WERE ABLE TO DEFEND YOURSELF, AND YOUR FRIEND.",
		"YOUR MERCIFULNESS SAVED THE LIFE OF THE OPRESSORS.",
		"THEY WEREN’T STOPPED COMPLETELY. THEY MIGHT COME BACK.",
		"TOGETHER YOU COME BACK TO THE VILLAGE.",
		"YOU WILL TRY TO LIVE NORMAL LIFE.",
		"AS NORMAL AS POSSIBLE. THAT IS WHAT YOU DO NOW."
	};
	public static List<string> Ending5 = new List<string> () {
		"YOU TOOK THE PATH OF THE REVENGE. ONE OF THE OPPRESSOR WAS KILLED, THE OTHER, LEFT IN SOLITARY AND CONFUSION.",
		"JUST LIKE YOU.",
		"THIS TIME, YOU AND YOUR FRIEND SURVIVED.",
		"TOGETHER YOU COME BACK TO THE VILLAGE.",
		"YOU WILL TRY TO LIVE NORMAL LIFE.",
		"AS NORMAL AS POSSIBLE. THAT IS WHAT YOU DO NOW."
	};

	/// <summary>
	/// Ending6 uses speaker prefixes with no space after the colon, while Ending6_2 goes back to
	/// unprefixed captions.
	/// </summary>
	public static List<string> Ending6 = new List<string> () {
		Villain+":Two more? Get them!",
		Helper+":YEEP! YEEP!"
	};
	public static List<string> Ending6_2 = new List<string> () {
		"STROLLING OUT OF THE VILLAGE, YOU MEET THE ORIGIN OF THE MASSACRE.",
		"UNPREPARED FOR WHAT HAS COME, YOU GET CAPUTRED",
		"YOU CAN’T DO ANYTHING NOW"
	};
}
