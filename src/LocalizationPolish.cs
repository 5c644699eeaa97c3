/// <summary>
/// Fills the static mText table with Polish text, assigning one string per slot at the index of a
/// TEXT value cast to int. The static Prepare does the loading, so the constructor is empty and
/// needs no instance. Running Prepare after another language's Prepare overwrites each slot
/// assigned here, and a slot not assigned here keeps its earlier text.
/// </summary>
public class LocalizationPolish : Localization
{
	/// <summary>
	/// Only chains to the base constructor; constructing this class loads no text.
	/// </summary>
	public LocalizationPolish() : base()
	{

	}

	/// <summary>
	/// Because of new, this hides the base static Prepare and runs only when invoked as
	/// LocalizationPolish.Prepare, not through Localization.Prepare.
	/// </summary>
	public static new void Prepare()
	{
		mText[(int)TEXT.GAME_INTRO] =
			"Poprowadź swój samochód jak prawdziwy Mistrz Kierownicy!";

		// One part a line, with an empty line before the contents list. This one starts at the
		// question, not with the GAME_INTRO sentence as the other languages do.
		mText[(int)TEXT.STORE_DESCRIPTION] =
			"Chcesz przetestować swój refleks w ekstremalnych warunkach?\n" +
			"Tap Tap Cars to gra dla wszystkich kochających dynamiczną rozgrywkę.\n" +
			"Tapuj aby zmienić kierunek samochodu i utrzymać się na trasie.\n" +
			"Omijaj przeszkody i inne pojazdy.\n" +
			"Odblokuj nowe samochody i lokacje.\n" +
			"Korzystaj z Nauki Jazdy w trudniejszych chwilach.\n" +
			"Pokonaj setki poziomów i poczuj się jak prawdziwy Mistrz kierownicy!\n\n" +

			"Zawartość:\n" +
			"4 różnorodne lokacje\n" +
			"xx poziomów\n" +
			"24 pojazdy\n" +
			"Nauka jazdy";

		// Same English keyword list as the other languages, comma-separated.
		mText[(int)TEXT.STORE_KEYWORD] =
			"car, dash, taptap, tap, funny, reflex";

		mText[(int)TEXT.OPTIONS_LOADING] =
			"Ładowanie...";

		mText[(int)TEXT.OPTIONS_OPTIONS] =
			"Opcje";

		mText[(int)TEXT.OPTIONS_SOUNDS] =
			"Dźwięki";

		mText[(int)TEXT.OPTIONS_SHADOW] =
			"Cienie";

		mText[(int)TEXT.OPTIONS_REMOVE_ADVERTISMENT] =
			"Usuń reklamy";

		mText[(int)TEXT.STATISTICS_TITLE] =
			"Statystyka";

		mText[(int)TEXT.STATISTICS_POINTS] =
			"Punkty";

		mText[(int)TEXT.STATISTICS_DISTANCE] =
			"Przejechany dystans (m)";

		mText[(int)TEXT.STATISTICS_COLECTED_BONUS] =
			"Zebrane obiekty";

		mText[(int)TEXT.MENU_MORE_GAMES] =
			"Więcej gier";

		mText[(int)TEXT.MENU_STORE] =
			"Sklep";

		// The (L) marker is reused below: the driving school achievements and the store pack name
		// it Nauka Jazdy (L), and the hint in GAMEPLAY_TAXI_INFO_1 refers to it by the letter L
		// alone.
		mText[(int)TEXT.MENU_DRIVING_SCHOOL] =
			"Nauka Jazdy (L)";

		mText[(int)TEXT.MENU_SLIP] =
			"Pomiń poziom";

		// {0} and {1} are composite format items for the two progress values and must both stay in
		// the text.
		mText[(int)TEXT.MENU_PROGRESS] =
			"Postęp: {0} / {1}";

		mText[(int)TEXT.WORLD_CITY] =
			"Miasto";

		mText[(int)TEXT.WORLD_OFF_ROAD] =
			"Bezdroża";

		mText[(int)TEXT.WORLD_F1] =
			"Formuła 1";

		mText[(int)TEXT.WORLD_BABY_ROAD] =
			"Plac Zabaw";

		mText[(int)TEXT.WORLD_UNLOCK_BY_VIDEO] =
			"Oglądnij reklamę, aby odblokować nowy świat!";

		mText[(int)TEXT.WORLD_UNLOCK] =
			"Odblokuj nowy świat";

		mText[(int)TEXT.WORLD_UNLOCK_BY_LEVEL] =
			"Zdobądź poziom, aby odblokować nowy świat!";

		// The _V2 pair repeats the unlock messages with a new car as the target instead of a new
		// world.
		mText[(int)TEXT.WORLD_UNLOCK_BY_VIDEO_V2] =
			"Oglądnij reklamę, aby odblokować nowy samochód!";

		mText[(int)TEXT.WORLD_UNLOCK_BY_LEVEL_V2] =
			"Zdobądź poziom, aby odblokować nowy samochód!";

		// Each \n\n separates the three sentences with a blank line.
		mText[(int)TEXT.WORLD_LOCKED_DETAIL] =
			"W tej chwili nie ma reklamy do wyświetlenia.\n\n" +
			"Spróbuj ponownie za chwilę.\n\n" +
			"Sprawdź czy masz połączenie internetowe.";

		mText[(int)TEXT.ACHIEVEMENTS_BEST_RESULT] =
			"Najlepsze wyniki";

		mText[(int)TEXT.ACHIEVEMENTS_RESULT] =
			"Osiągnięcia";

		mText[(int)TEXT.GAMESERVICE_LOGIN] =
			"Zaloguj";

		mText[(int)TEXT.GAMESERVICE_LOGOUT] =
			"Wyloguj";

		mText[(int)TEXT.GAMESERVICE_CONNECTING] =
			"Łączę...";

		mText[(int)TEXT.PRIVACYSETTINGS_RESTORE] =
			"Przywróć";

		mText[(int)TEXT.INVITATION_INTRO] =
			"Zapraszam Cię do zagrania w tą grę!";

		mText[(int)TEXT.INVITATION_INFO] =
			"Zaproś swoich znajomych do gry!";

		mText[(int)TEXT.SHARING_POINTS] =
			"Punkty";

		mText[(int)TEXT.SHARING_DISTANCE] =
			"Dystans";

		mText[(int)TEXT.SHARING_BONUS] =
			"Zebrane obiekty";

		mText[(int)TEXT.SHARING_PREMIUM] =
			"Poziomy Premium";

		// Each achievement uses a _NAME title, an _INFO goal and a _FOUND message for when it is
		// reached; the numbers in INFO and FOUND are plain text kept equal by hand.
		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_1_NAME] =
			"Skazany na sukces";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_1_INFO] =
			"Zdobądź 10 000 punktów";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_1_FOUND] =
			"Zdobyto 10 000 punktów";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_2_NAME] =
			"Zawodowiec";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_2_INFO] =
			"Zbierz łącznie 2500 obiektów";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_2_FOUND] =
			"Zebrano łącznie 2500 obiektów";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_3_NAME] =
			"Szybki i wściekły";

		// Achievements 3 to 6 use the English world names City, Off Road, F1 and Baby Road, not
		// the Polish WORLD_ texts, so they do not follow a rename of those entries.
		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_3_INFO] =
			"Odblokuj 25 poziomów w lokacji City";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_3_FOUND] =
			"Odblokowano 25 poziomów w lokacji City";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_4_NAME] =
			"Szybki jak błyskawica";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_4_INFO] =
			"Odblokuj 25 poziomów w lokacji Off Road";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_4_FOUND] =
			"Odblokowano 25 poziomów w lokacji Off Road";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_5_NAME] =
			"Mistrz Kierownicy";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_5_INFO] =
			"Odblokuj 25 poziomów w lokacji F1";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_5_FOUND] =
			"Odblokowano 25 poziomów w lokacji F1";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_6_NAME] =
			"Najlepszy z najlepszych";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_6_INFO] =
			"Odblokuj 25 poziomów w lokacji Baby Road";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_6_FOUND] =
			"Odblokowano 25 poziomów w lokacji Baby Road";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_7_NAME] =
			"Perfekcjonista";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_7_INFO] =
			"Ukończ 100 poziomów Premium";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_7_FOUND] =
			"Ukończono 100 poziomów Premium";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_8_NAME] =
			"Kolekcjoner";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_8_INFO] =
			"Odblokuj 12 samochodów";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_8_FOUND] =
			"Odblokowano 12 samochodów";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_9_NAME] =
			"Niedzielny kierowca";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_9_INFO] =
			"Użyj Nauki Jazdy (L) 25 razy";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_9_FOUND] =
			"Użyto Nauki Jazdy (L) 25 razy";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_10_NAME] =
			"Nerwus";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_10_INFO] =
			"Pomiń poziom 10 razy";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_10_FOUND] =
			"Pominięto poziom 10 razy";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_11_NAME] =
			"Maratończyk";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_11_INFO] =
			"Przejedź łącznie 2000 m";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_11_FOUND] =
			"Przejechano łącznie 2000 m";

		// Store items pair an _INFO title with a _DESCRIPTION; the packs differ only in quantity,
		// 10 and 100 lessons, 5 and 50 skips.
		mText[(int)TEXT.STORE_REMOVE_ADVERC_INFO] =
			"Wyłączenie reklam";

		mText[(int)TEXT.STORE_REMOVE_ADVERC_DESCRIPTION] =
			"Wyłączenie reklam wyświetlanych w trakcie gry.";

		mText[(int)TEXT.STORE_BUY_TAXI_PACK_INFO] =
			"Nauka Jazdy (L)";

		mText[(int)TEXT.STORE_BUY_TAXI_PACK_DESCRIPTION_1] =
			"Zakup 10x Nauka Jazdy(L).";

		mText[(int)TEXT.STORE_BUY_TAXI_PACK_DESCRIPTION_2] =
			"Zakup 100x Nauka Jazdy(L).";

		mText[(int)TEXT.STORE_BUY_SLIP_PACK_INFO] =
			"Pomiń poziom";

		mText[(int)TEXT.STORE_BUY_SLIP_PACK_DESCRIPTION_1] =
			"Zakup 5x pominięcia poziomu.";

		mText[(int)TEXT.STORE_BUY_SLIP_PACK_DESCRIPTION_2] =
			"Zakup 50x pominięcia poziomu.";

		// Unlike the other languages, the \n breaks this hint into two lines, the question and
		// then the advice.
		mText[(int)TEXT.GAMEPLAY_TAXI_INFO_1] =
			"Zbyt trudny poziom?\nUżyj L aby jechać wolniej.";

		// The tap hints share one opening and differ only in the action: turn, slow down, change
		// lane.
		mText[(int)TEXT.GAMEPLAY_INFO_TURN] =
			"Tapnij gdziekolwiek, aby skręcić.";

		mText[(int)TEXT.GAMEPLAY_INFO_SLOW] =
			"Tapnij gdziekolwiek, aby zwolnić.";

		mText[(int)TEXT.GAMEPLAY_INFO_SWITCH] =
			"Tapnij gdziekolwiek, aby zmienić pas.";
	}
}
