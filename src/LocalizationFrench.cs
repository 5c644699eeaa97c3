/// <summary>
/// Fills the static mText table with French text: each assignment stores one string at the slot
/// given by casting a TEXT value to int. Prepare does all the work and needs no instance, so the
/// constructor is empty. Running Prepare after another language's Prepare replaces every slot it
/// assigns, while any slot it skips keeps the text that was there before.
/// </summary>
public class LocalizationFrench : Localization
{
	/// <summary>
	/// Only chains to the base constructor; creating an instance loads no text.
	/// </summary>
	public LocalizationFrench() : base()
	{

	}

	/// <summary>
	/// The new modifier hides the base class's static Prepare, so this body runs only when called
	/// as LocalizationFrench.Prepare; a call written as Localization.Prepare binds to the base
	/// method and never reaches it.
	/// </summary>
	public static new void Prepare()
	{
		// The same sentence opens STORE_DESCRIPTION as a separate literal, so editing one does not
		// change the other.
		mText[(int)TEXT.GAME_INTRO] =
			"Conduis ta voiture comme un vrai As du volant!";

		// One piece a line, with an empty line before the contents list.
		mText[(int)TEXT.STORE_DESCRIPTION] =
			"Conduis ta voiture comme un vrai As du volant!\n" +
			"Veux-tu tester tes réflexes dans des conditions extrêmes?\n" +
			"Tap Tap Cars est un jeu pour tous ceux qui aiment les jeux dynamiques.\n" +
			"Tape pour changer de direction de la voiture et rester sur la route.\n" +
			"Évite les obstacles et les autres véhicules.\n" +
			"Débloque les nouvelles voitures et les locations.\n" +
			"Profite de l'Auto-école dans les moments plus difficiles.\n" +
			"Explore des centaines de niveaux et sens-toi comme un vrai As du volant!\n\n" +

			"Contenu:\n" +
			"4 différents locations\n" +
			"700 niveaux\n" +
			"24 véhicules\n" +
			"Auto-école";

		// Keywords stay in English, identical across the language files, as one comma-separated
		// list.
		mText[(int)TEXT.STORE_KEYWORD] =
			"car, dash, taptap, tap, funny, reflex";

		mText[(int)TEXT.OPTIONS_LOADING] =
			"Chargement...";

		mText[(int)TEXT.OPTIONS_OPTIONS] =
			"Options";

		mText[(int)TEXT.OPTIONS_SOUNDS] =
			"Sons";

		mText[(int)TEXT.OPTIONS_SHADOW] =
			"Ombres";

		mText[(int)TEXT.OPTIONS_REMOVE_ADVERTISMENT] =
			"Supprime la publicité";

		mText[(int)TEXT.STATISTICS_TITLE] =
			"Statistique";

		mText[(int)TEXT.STATISTICS_POINTS] =
			"Points";

		mText[(int)TEXT.STATISTICS_DISTANCE] =
			"Distance parcourue (m)";

		mText[(int)TEXT.STATISTICS_COLECTED_BONUS] =
			"Objets collectés";

		mText[(int)TEXT.MENU_MORE_GAMES] =
			"Plus de jeux";

		mText[(int)TEXT.MENU_STORE] =
			"Magasin";

		mText[(int)TEXT.MENU_DRIVING_SCHOOL] =
			"Auto-école";

		mText[(int)TEXT.MENU_SLIP] =
			"Saute le niveau";

		// {0} and {1} are composite format items for the two progress values; both must remain in
		// any new translation.
		mText[(int)TEXT.MENU_PROGRESS] =
			"Progrès: {0} / {1}";

		mText[(int)TEXT.WORLD_CITY] =
			"Ville";

		mText[(int)TEXT.WORLD_OFF_ROAD] =
			"Dehors des routes";

		mText[(int)TEXT.WORLD_F1] =
			"Formule 1";

		mText[(int)TEXT.WORLD_BABY_ROAD] =
			"Terrain de jeux";

		mText[(int)TEXT.WORLD_UNLOCK_BY_VIDEO] =
			"Regarde la publicité pour débloquer le nouveau monde!";

		mText[(int)TEXT.WORLD_UNLOCK] =
			"Débloque le nouveau monde!";

		mText[(int)TEXT.WORLD_UNLOCK_BY_LEVEL] =
			"Acquiers le niveau pour débloquer le nouveau monde!";

		// The _V2 entries repeat the video and level unlock messages with a new car, not a new
		// world, as the thing unlocked.
		mText[(int)TEXT.WORLD_UNLOCK_BY_VIDEO_V2] =
			"Regarde la publicité pour débloquer la nouvelle voiture!";

		mText[(int)TEXT.WORLD_UNLOCK_BY_LEVEL_V2] =
			"Acquiers le niveau pour débloquer la nouvelle voiture!";

		// Each \n\n leaves a blank line between the three sentences.
		mText[(int)TEXT.WORLD_LOCKED_DETAIL] =
			"Pas de publicité à diffuser en ce moment.\n\n" +
			"Essaie à nouveau dans quelques instants.\n\n" +
			"Assure-toi si tu as une connexion Internet.";

		mText[(int)TEXT.ACHIEVEMENTS_BEST_RESULT] =
			"Les meilleurs résultats";

		mText[(int)TEXT.ACHIEVEMENTS_RESULT] =
			"Résultats obtenus";

		mText[(int)TEXT.GAMESERVICE_LOGIN] =
			"Connecte-toi";

		mText[(int)TEXT.GAMESERVICE_LOGOUT] =
			"Déconnecte-toi";

		mText[(int)TEXT.GAMESERVICE_CONNECTING] =
			"Connexion...";

		mText[(int)TEXT.PRIVACYSETTINGS_RESTORE] =
			"Reprends";

		mText[(int)TEXT.INVITATION_INTRO] =
			"Je t’invite à jouer à ce jeu!";

		mText[(int)TEXT.INVITATION_INFO] =
			"Invite tes amis à jouer!";

		mText[(int)TEXT.SHARING_POINTS] =
			"Points";

		mText[(int)TEXT.SHARING_DISTANCE] =
			"Distance";

		mText[(int)TEXT.SHARING_BONUS] =
			"Objets collectés";

		mText[(int)TEXT.SHARING_PREMIUM] =
			"Niveaux Primes";

		// Each achievement has three entries: _NAME is its title, _INFO states the goal and _FOUND
		// restates it as reached; the numbers in INFO and FOUND are plain text and are kept equal
		// by hand.
		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_1_NAME] =
			"Destiné à rencontrer le succès";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_1_INFO] =
			"Gagne 10 000 points";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_1_FOUND] =
			"On a gagné 10 000 points";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_2_NAME] =
			"Professionnel";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_2_INFO] =
			"Collecte 2500 objets au total";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_2_FOUND] =
			"On a collecté 2500 objets au total";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_3_NAME] =
			"Rapide et furieux";

		// The world names in achievements 3 to 6 are copied from the WORLD_ strings above as
		// literals, so renaming a world means editing both places.
		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_3_INFO] =
			"Débloque 25 niveaux dans la location Ville";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_3_FOUND] =
			"On a débloqué 25 niveaux dans la location Ville";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_4_NAME] =
			"Rapide comme l'éclair";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_4_INFO] =
			"Débloque 25 niveaux dans la location Dehors des routes";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_4_FOUND] =
			"On a débloqué 25 niveaux dans la location Dehors des routes";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_5_NAME] =
			"As du volant";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_5_INFO] =
			"Débloque 25 niveaux dans la location Formule 1";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_5_FOUND] =
			"On a débloqué 25 niveaux dans la location Formule 1";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_6_NAME] =
			"Le meilleur des meilleurs";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_6_INFO] =
			"Débloque 25 niveaux dans la location Terrain de jeux";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_6_FOUND] =
			"On a débloqué 25 niveaux dans la location Terrain de jeux";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_7_NAME] =
			"Perfectionniste";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_7_INFO] =
			"Termine 100 niveaux Primes";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_7_FOUND] =
			"On a terminé 100 niveaux Primes";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_8_NAME] =
			"Collectionneur";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_8_INFO] =
			"Débloque 12 voitures";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_8_FOUND] =
			"On a débloqué 12 voitures";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_9_NAME] =
			"Conducteur du dimanche";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_9_INFO] =
			"Utilise l’Auto-école 25 foix";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_9_FOUND] =
			"On a utilisé l’Auto-école 25 foix";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_10_NAME] =
			"Nerveux";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_10_INFO] =
			"Saute le niveau 10 foix";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_10_FOUND] =
			"On a sauté le niveau 10 foix";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_11_NAME] =
			"Marathonien";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_11_INFO] =
			"Conduis au total 2000 m";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_11_FOUND] =
			"On a conduit au total 2000 m";

		// Store items come as a title in _INFO and a longer _DESCRIPTION; the two pack
		// descriptions differ only in quantity, 10 and 100 here and 5 and 50 for skipping levels.
		mText[(int)TEXT.STORE_REMOVE_ADVERC_INFO] =
			"Désactivation des publicités";

		mText[(int)TEXT.STORE_REMOVE_ADVERC_DESCRIPTION] =
			"Désactivation des publicités diffusées au cours du jeu.";

		mText[(int)TEXT.STORE_BUY_TAXI_PACK_INFO] =
			"Auto-école";

		mText[(int)TEXT.STORE_BUY_TAXI_PACK_DESCRIPTION_1] =
			"Achat 10x Auto-école.";

		mText[(int)TEXT.STORE_BUY_TAXI_PACK_DESCRIPTION_2] =
			"Achat 100x Auto-école.";

		mText[(int)TEXT.STORE_BUY_SLIP_PACK_INFO] =
			"Saute le niveau";

		mText[(int)TEXT.STORE_BUY_SLIP_PACK_DESCRIPTION_1] =
			"Achat 5x omissions du niveau.";

		mText[(int)TEXT.STORE_BUY_SLIP_PACK_DESCRIPTION_2] =
			"Achat 50x omissions du niveau.";

		mText[(int)TEXT.GAMEPLAY_TAXI_INFO_1] =
			"Niveau trop difficile? Utilise Auto-école pour rouler moins vite.";

		// The three gameplay hints share one opening and differ only in the action: turn, slow
		// down, change lane.
		mText[(int)TEXT.GAMEPLAY_INFO_TURN] =
			"Tape n’importe où pour tourner.";

		mText[(int)TEXT.GAMEPLAY_INFO_SLOW] =
			"Tape n’importe où pour ralentir.";

		mText[(int)TEXT.GAMEPLAY_INFO_SWITCH] =
			"Tape n’importe où pour changer de fil.";
	}
}
