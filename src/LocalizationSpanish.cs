/// <summary>
/// Fills the static mText table with Spanish text, storing one string at the slot of each TEXT
/// value cast to int. Loading happens only in the static Prepare, so the constructor is empty and
/// no instance is required. Running Prepare after another language's Prepare overwrites the slots
/// it assigns, and slots it skips keep the text they held.
/// </summary>
public class LocalizationSpanish : Localization
{
	/// <summary>
	/// Only chains to the base constructor; constructing it loads no text.
	/// </summary>
	public LocalizationSpanish() : base()
	{

	}

	/// <summary>
	/// The new modifier hides the base static Prepare, so this runs only when called as
	/// LocalizationSpanish.Prepare and not through a Localization.Prepare call.
	/// </summary>
	public static new void Prepare()
	{
		// Also the first line of STORE_DESCRIPTION, written there as a separate literal, so both
		// must change together.
		mText[(int)TEXT.GAME_INTRO] =
			"¡Conduce tu vehículo como un verdadero Campeón de la pista!";

		// One piece a line, with an empty line before the contents list.
		mText[(int)TEXT.STORE_DESCRIPTION] =
			"¡Conduce tu vehículo como un verdadero Campeón de la pista!\n" +
			"¿Quieres comprobar tus reflejos en unas condiciones extremas?\n" +
			"Tap Tap Cars es un juego para los amantes de juegos dinámicos.\n" +
			"Tapea para cambiar la dirección de movimiento del coche y para mantenerte en la carretera.\n" +
			"Evita los obstáculos y otros vehículos.\n" +
			"Desbloquea nuevos vehículos y localizaciones.\n" +
			"Aprovecha las clases de autoescuela en los momentos más difíciles.\n" +
			"Supera cientos de niveles y ¡siéntete como un verdadero campeón de la pista!\n\n" +

			"Contenido:\n" +
			"4 localizaciones distintas\n" +
			"700 niveles\n" +
			"24 vehículos\n" +
			"Autoescuela";

		// The keyword list is left in English, the same comma-separated list in each language
		// file.
		mText[(int)TEXT.STORE_KEYWORD] =
			"car, dash, taptap, tap, funny, reflex";

		mText[(int)TEXT.OPTIONS_LOADING] =
			"Cargando...";

		mText[(int)TEXT.OPTIONS_OPTIONS] =
			"Opciones";

		mText[(int)TEXT.OPTIONS_SOUNDS] =
			"Sonidos";

		mText[(int)TEXT.OPTIONS_SHADOW] =
			"Sombras";

		mText[(int)TEXT.OPTIONS_REMOVE_ADVERTISMENT] =
			"Elimina publicidad";

		mText[(int)TEXT.STATISTICS_TITLE] =
			"Estadísticas";

		mText[(int)TEXT.STATISTICS_POINTS] =
			"Puntuación";

		mText[(int)TEXT.STATISTICS_DISTANCE] =
			"Distancia recorrida (m)";

		mText[(int)TEXT.STATISTICS_COLECTED_BONUS] =
			"Objetos recogidos";

		mText[(int)TEXT.MENU_MORE_GAMES] =
			"Más juegos";

		mText[(int)TEXT.MENU_STORE] =
			"Tienda";

		mText[(int)TEXT.MENU_DRIVING_SCHOOL] =
			"Autoescuela";

		mText[(int)TEXT.MENU_SLIP] =
			"Salta el nivel";

		// Keep both composite format items {0} and {1} in any rewording so the two progress values
		// still show.
		mText[(int)TEXT.MENU_PROGRESS] =
			"Progreso: {0} / {1}";

		mText[(int)TEXT.WORLD_CITY] =
			"Ciudad";

		mText[(int)TEXT.WORLD_OFF_ROAD] =
			"Sin carretera";

		mText[(int)TEXT.WORLD_F1] =
			"Fórmula 1";

		mText[(int)TEXT.WORLD_BABY_ROAD] =
			"Parque de juego";

		mText[(int)TEXT.WORLD_UNLOCK_BY_VIDEO] =
			"¡Ve el anuncio para desbloquear un mundo nuevo!";

		mText[(int)TEXT.WORLD_UNLOCK] =
			"Desbloquea un mundo nuevo";

		mText[(int)TEXT.WORLD_UNLOCK_BY_LEVEL] =
			"¡Pasa el nivel para desbloquear un mundo nuevo!";

		// The _V2 messages mirror the two unlock messages above with a new vehicle as the target
		// instead of a new world.
		mText[(int)TEXT.WORLD_UNLOCK_BY_VIDEO_V2] =
			"¡Ve el anuncio para desbloquear un vehículo nuevo!";

		mText[(int)TEXT.WORLD_UNLOCK_BY_LEVEL_V2] =
			"¡Pasa el nivel para desbloquear un vehículo nuevo!";

		// The doubled \n separates the three sentences with blank lines.
		mText[(int)TEXT.WORLD_LOCKED_DETAIL] =
			"En este momento no hay anuncios disponibles para visualizar. \n\n" +
			"Inténtalo de nuevo en unos momentos.\n\n" +
			"Verifica la conexión a Internet.";

		mText[(int)TEXT.ACHIEVEMENTS_BEST_RESULT] =
			"Los mejores resultados";

		mText[(int)TEXT.ACHIEVEMENTS_RESULT] =
			"Logros";

		mText[(int)TEXT.GAMESERVICE_LOGIN] =
			"Iniciar sesión";

		mText[(int)TEXT.GAMESERVICE_LOGOUT] =
			"Cerrar sesión";

		mText[(int)TEXT.GAMESERVICE_CONNECTING] =
			"Conectando...";

		mText[(int)TEXT.PRIVACYSETTINGS_RESTORE] =
			"Atrás";

		mText[(int)TEXT.INVITATION_INTRO] =
			"¡Te invito a jugar!";

		mText[(int)TEXT.INVITATION_INFO] =
			"¡Invita a tus amigos a jugar!";

		mText[(int)TEXT.SHARING_POINTS] =
			"Puntuación";

		mText[(int)TEXT.SHARING_DISTANCE] =
			"Distancia";

		mText[(int)TEXT.SHARING_BONUS] =
			"Objetos recogidos";

		mText[(int)TEXT.SHARING_PREMIUM] =
			"Niveles Premium";

		// Achievements come in threes: a _NAME title, an _INFO goal and a _FOUND message once
		// reached; the figures in INFO and FOUND are plain text and must agree by hand.
		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_1_NAME] =
			"Destinado a triunfar";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_1_INFO] =
			"Consigue 10 000 puntos";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_1_FOUND] =
			"10 000 puntos conseguidos";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_2_NAME] =
			"Profesional";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_2_INFO] =
			"Consigue en total 2500 objetos";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_2_FOUND] =
			"El total de 2500 objetos conseguidos";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_3_NAME] =
			"Rápido y furioso";

		// Achievements 3 to 6 repeat the Spanish WORLD_ names as literals, so renaming a world
		// means editing these lines too.
		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_3_INFO] =
			"Desbloquea 25 niveles en la localización Ciudad";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_3_FOUND] =
			"25 niveles desbloqueados en la localización Ciudad";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_4_NAME] =
			"Rápido como un relámpago";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_4_INFO] =
			"Desbloquea 25 niveles en la localización Sin carretera";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_4_FOUND] =
			"25 niveles desbloqueados en la localización Sin carretera";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_5_NAME] =
			"Campeón de la pista";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_5_INFO] =
			"Desbloquea 25 niveles en la localización Fórmula 1";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_5_FOUND] =
			"25 niveles desbloqueados en la localización Fórmula 1";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_6_NAME] =
			"El mejor de los mejores";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_6_INFO] =
			"Desbloquea 25 niveles en la localización Parque de juego";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_6_FOUND] =
			"25 niveles desbloqueados en la localización Parque de juego";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_7_NAME] =
			"Perfeccionista";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_7_INFO] =
			"Pasa 100 niveles Premium";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_7_FOUND] =
			"100 niveles Premium superados";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_8_NAME] =
			"Coleccionador";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_8_INFO] =
			"Desbloquea 12 vehículos";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_8_FOUND] =
			"12 vehículos desbloqueados";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_9_NAME] =
			"Dominguero";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_9_INFO] =
			"Utiliza la clase de autoescuela 25 veces";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_9_FOUND] =
			"Clase de autoescuela utilizada 25 veces";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_10_NAME] =
			"Nervioso";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_10_INFO] =
			"Salta el nivel 10 veces";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_10_FOUND] =
			"El nivel saltado 10 veces";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_11_NAME] =
			"Corredor de maratones";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_11_INFO] =
			"Recorre en total 2000 m";

		mText[(int)TEXT.ACHIEVEMENTS_ACHIEVEMENT_11_FOUND] =
			"En total 2000 m recorridos";

		// Store items pair an _INFO title with a _DESCRIPTION; pack descriptions differ only in
		// quantity, 10 and 100 lessons, then 5 and 50 level skips.
		mText[(int)TEXT.STORE_REMOVE_ADVERC_INFO] =
			"Desconectar los anuncios";

		mText[(int)TEXT.STORE_REMOVE_ADVERC_DESCRIPTION] =
			"Desconectar los anuncios durante el juego.";

		mText[(int)TEXT.STORE_BUY_TAXI_PACK_INFO] =
			"Autoescuela";

		mText[(int)TEXT.STORE_BUY_TAXI_PACK_DESCRIPTION_1] =
			"Compra 10x Clase de autoescuela.";

		mText[(int)TEXT.STORE_BUY_TAXI_PACK_DESCRIPTION_2] =
			"Compra 100x Clase de autoescuela.";

		mText[(int)TEXT.STORE_BUY_SLIP_PACK_INFO] =
			"Salta el nivel";

		mText[(int)TEXT.STORE_BUY_SLIP_PACK_DESCRIPTION_1] =
			"Compra 5x salto de nivel.";

		mText[(int)TEXT.STORE_BUY_SLIP_PACK_DESCRIPTION_2] =
			"Compra 50x salto de nivel.";

		// This hint points to the driving school as the way to go slower on a hard level.
		mText[(int)TEXT.GAMEPLAY_TAXI_INFO_1] =
			"¿Nivel demasiado difícil? Utiliza Autoescuela para ir más despacio.";

		// The three tap hints share one opening and differ only in the action: turn, slow down,
		// change lane.
		mText[(int)TEXT.GAMEPLAY_INFO_TURN] =
			"Tapea cualquier parte para girar.";

		mText[(int)TEXT.GAMEPLAY_INFO_SLOW] =
			"Tapea cualquier parte para ir más despacio.";

		mText[(int)TEXT.GAMEPLAY_INFO_SWITCH] =
			"Tapea cualquier parte para cambiar de carril. ";
	}
}
