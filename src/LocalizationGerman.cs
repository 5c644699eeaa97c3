/// <summary>
/// Fills the static mText table with German text, one string per slot at the index given by casting
/// a TEXT value to int. All loading happens in the static Prepare, so the constructor is empty and
/// no instance is needed. Running Prepare after another language's Prepare replaces each slot it
/// assigns, and any slot it leaves out keeps the earlier text.
/// </summary>
public class LocalizationGerman : Localization
{
	/// <summary>
	/// Only chains to the base constructor; no text is loaded by constructing this class.
	/// </summary>
	public LocalizationGerman() : base()
	{

	}

	/// <summary>
	/// Marked new, this hides the base static Prepare: it runs only when called through
	/// LocalizationGerman, never through a call written against Localization.
	/// </summary>
	public static new void Prepare()
	{
		// Repeated word for word as the first line of STORE_DESCRIPTION, but as its own literal,
		// so the two must be edited together.
		mText[(int)TEXT.GAME_INTRO] =
			"Lenke Dein Auto wie ein echter Rennfahrer!";

		// One piece a line, with an empty line before the contents list.
		mText[(int)TEXT.STORE_DESCRIPTION] =
			"Lenke Dein Auto wie ein echter Rennfahrer!\n" +
			"Hast Du Lust, Deine Reflexe unter extremen Bedingungen zu testen?\n" +
			"Tap Tap Cars ist ein Spiel für alle Fans von dynamischen Games.\n" +
			"Tippe den Bildschirm an, um die Fahrtrichtung des Autos zu ändern und es auf der Strecke zu halten.\n" +
			"Weiche Hindernissen und anderen Fahrzeugen aus.\n" +
			"Schalte neue Autos und Standorte frei.\n" +
			"Nutze die Fahrschule bei schwierigen Situationen.\n" +
			"Schaffe hunderte Levels und fühl Dich wie ein echter Rennfahrer!\n\n" +

			"Inhalt:\n" +
			"4 verschiedene Standorte\n" +
			"700 Levels\n" +
			"24 Fahrzeuge\n" +
			"Fahrschule";

		// Left in English, the same comma-separated list as in the other language files.
		mText[(int)TEXT.STORE_KEYWORD] =
			"car, dash, taptap, tap, funny, reflex";

		mText[(int)TEXT.OPTIONS_LOADING] =
			"Ladevorgang...";

		mText[(int)TEXT.OPTIONS_OPTIONS] =
			"Optionen";

		mText[(int)TEXT.OPTIONS_SOUNDS] =
			"Ton";

		mText[(int)TEXT.OPTIONS_SHADOW] =
			"Schatten";

		mText[(int)TEXT.OPTIONS_REMOVE_ADVERTISMENT] =
			"Werbung entfernen";

		mText[(int)TEXT.STATISTICS_TITLE] =
			"Statistik";

		mText[(int)TEXT.STATISTICS_POINTS] =
			"Punkte";

		mText[(int)TEXT.STATISTICS_DISTANCE] =
			"Gefahrene Strecke (m)";

		mText[(int)TEXT.STATISTICS_COLECTED_BONUS] =
			"Gesammelte Objekte";

		mText[(int)TEXT.MENU_MORE_GAMES] =
			"Mehr Spiele";

		mText[(int)TEXT.MENU_STORE] =
			"Shop";

		mText[(int)TEXT.MENU_DRIVING_SCHOOL] =
			"Fahrschule";

		mText[(int)TEXT.MENU_SLIP] =
			"Level überspringen";

		// Keep both format items {0} and {1} when rewording, so both progress values still appear.
		mText[(int)TEXT.MENU_PROGRESS] =
			"Fortschritt: {0} / {1}";

		mText[(int)TEXT.WORLD_CITY] =
			"Stadt";

		mText[(int)TEXT.WORLD_OFF_ROAD] =
			"Niemandsland";

		mText[(int)TEXT.WORLD_F1] =
			"Formel 1";

		mText[(int)TEXT.WORLD_BABY_ROAD] =
			"Spielplatz";

		mText[(int)TEXT.WORLD_UNLOCK_BY_VIDEO] =
			"Werbung ansehen, um eine neue Welt freizuschalten!";

		mText[(int)TEXT.WORLD_UNLOCK] =
			"Neue Welt freischalten";

		mText[(int)TEXT.WORLD_UNLOCK_BY_LEVEL] =
			"Level abschließen, um eine neue Welt freizuschalten!";

		// These _V2 variants match the two unlock messages above but name a new car instead of a
		// new world.
		mText[(int)TEXT.WORLD_UNLOCK_BY_VIDEO_V2] =
			"Werbung ansehen, um ein neues Auto freizuschalten!";

		mText[(int)TEXT.WORLD_UNLOCK_BY_LEVEL_V2] =
			"Level abschließen, um ein neues Auto freizuschalten";

		// The doubled \n puts a blank line between the three sentences of this message.
		mText[(int)TEXT.WORLD_LOCKED_DETAIL] =
			"Momentan ist keine Werbung vorhanden, die angezeigt werden kann.\n\n" +
			"Bitte versuche es später erneut.\n\n" +
			"Bitte prüfe die Internetverbindung.";

		mText[(int)TEXT.ACHIEVEMENTS_BEST_RESULT] =
			"Beste Ergebnisse";

		mText[(int)TEXT.ACHIEVEMENTS_RESULT] =
			"Erfolge";

		mText[(int)TEXT.GAMESERVICE_LOGIN] =
			"Anmelden";

		mText[(int)TEXT.GAMESERVICE_LOGOUT] =
			"Abmelden";

		mText[(int)TEXT.GAMESERVICE_CONNECTING] =
			"Anschließen...";

		mText[(int)TEXT.PRIVACYSETTINGS_RESTORE] =
			"Wiederherstellen";

		mText[(int)TEXT.INVITATION_INTRO] =
			"Willkommen beim Spiel!";

		mText[(int)TEXT.INVITATION_INFO] =
			"Lade Deine Freunde zum Mitmachen ein!";

		mText[(int)TEXT.SHARING_POINTS] =
			"Punkte";

		mText[(int)TEXT.SHARING_DISTANCE] =
			"Distanz";

		mText[(int)TEXT.SHARING_BONUS] =
			"Gesammelte Objekte";

		mText[(int)TEXT.SHARING_PREMIUM] =
			"Premium-Levels";

		// Achievements use three slots each: _NAME for the title, _INFO for the goal and _FOUND
		// for the reached message; their numbers are only text and must match each other by hand.
		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_1_NAME] =
			"Zum Erfolg verdammt";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_1_INFO] =
			"Erreiche 10 000 Punkte";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_1_FOUND] =
			"Du hast 10 000 Punkte erreicht";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_2_NAME] =
			"Profi";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_2_INFO] =
			"Sammle insgesamt 2500 Objekte";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_2_FOUND] =
			"Es wurden insgesamt 2500 Objekte gesammelt";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_3_NAME] =
			"Schnell und rasend";

		// Achievements 3 to 6 name the worlds in English, City, Off Road, F1 and Baby Road, not
		// with the German WORLD_ texts above, so renaming a world does not touch these lines.
		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_3_INFO] =
			"Schalte 25 Levels für den Standort City frei";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_3_FOUND] =
			"Es wurden 25 Levels für den Standort City freigeschaltet";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_4_NAME] =
			"Schnell wie der Blitz";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_4_INFO] =
			"Schalte 25 Levels für den Standort Off Road frei";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_4_FOUND] =
			"Es wurden 25 Levels für den Standort Off Road freigeschaltet";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_5_NAME] =
			"Rennfahrer";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_5_INFO] =
			"Schalte 25 Levels für den Standort F1 frei";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_5_FOUND] =
			"Es wurden 25 Levels für den Standort F1 freigeschaltet";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_6_NAME] =
			"Der Beste unter der Besten";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_6_INFO] =
			"Schalte 25 Levels für den Standort Baby Road frei";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_6_FOUND] =
			"Es wurden 25 Levels für den Standort Baby Road freigeschaltet";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_7_NAME] =
			"Perfektionist";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_7_INFO] =
			"Schließe 100 Premium-Levels ab";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_7_FOUND] =
			"Es wurden 100 Premium-Levels abgeschlossen";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_8_NAME] =
			"Sammler";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_8_INFO] =
			"Schalte 12 Autos frei";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_8_FOUND] =
			"Es wurden 12 Autos freigeschaltet";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_9_NAME] =
			"Sonntagsfahrer";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_9_INFO] =
			"Gehe 25 Mal in die Fahrschule";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_9_FOUND] =
			"Du warst 25 Mal in der Fahrschule";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_10_NAME] =
			"Hitzkopf";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_10_INFO] =
			"Überspringe 10 Mal ein Level";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_10_FOUND] =
			"Es wurde 10 Mal ein Level übersprungen";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_11_NAME] =
			"Marathonläufer";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_11_INFO] =
			"Fahre insgesamt 2000 m";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_11_FOUND] =
			"Es wurden insgesamt 2000 m gefahren";

		// Each store item has a short _INFO title and a _DESCRIPTION; the pack descriptions differ
		// only in quantity, 10 and 100 driving lessons, then 5 and 50 level skips.
		mText[(int)TEXT.STORE_REMOVE_ADVERC_INFO] =
			"Werbung deaktivieren";

		mText[(int)TEXT.STORE_REMOVE_ADVERC_DESCRIPTION] =
			"Werbung während des Spiels deaktivieren.";

		mText[(int)TEXT.STORE_BUY_TAXI_PACK_INFO] =
			"Fahrschule";

		mText[(int)TEXT.STORE_BUY_TAXI_PACK_DESCRIPTION_1] =
			"10 Fahrschulstunden kaufen.";

		mText[(int)TEXT.STORE_BUY_TAXI_PACK_DESCRIPTION_2] =
			"100 Fahrschulstunden kaufen.";

		mText[(int)TEXT.STORE_BUY_SLIP_PACK_INFO] =
			"Level überspringen";

		mText[(int)TEXT.STORE_BUY_SLIP_PACK_DESCRIPTION_1] =
			"Bon für 5x Level überspringen kaufen.";

		mText[(int)TEXT.STORE_BUY_SLIP_PACK_DESCRIPTION_2] =
			"Bon für 50x Level überspringen kaufen.";

		// This hint offers the driving school as a way to brake on a hard level.
		mText[(int)TEXT.GAMEPLAY_TAXI_INFO_1] =
			"Level zu schwierig? Bremse mit Fahrschule.";

		// The three tap hints share one opening and differ only in the action: turn, brake, change
		// lane.
		mText[(int)TEXT.GAMEPLAY_INFO_TURN] =
			"Tippe den Bildschirm an auf einen beliebigen Punkt, um abzubiegen.";

		mText[(int)TEXT.GAMEPLAY_INFO_SLOW] =
			"Tippe den Bildschirm an  auf einen beliebigen Punkt, um zu bremsen.";

		mText[(int)TEXT.GAMEPLAY_INFO_SWITCH] =
			"Tippe den Bildschirm an  auf einen beliebigen Punkt, um die Spur zu wechseln.";
	}
}
