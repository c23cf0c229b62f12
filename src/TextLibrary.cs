/*
 * Holds the game's on-screen strings in one English and one Spanish array and serves them by
 * integer id. Initialize builds both arrays once, keeps the one matching GameManager.LANGUAGE in
 * library and clears the other. GetString then indexes library, so Initialize must run first. Each
 * TEXT_ constant must equal the position of its string in both arrays.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class TextLibrary : MonoBehaviour
{
	/// <summary>
	/// TEXT_HELP has no initializer, so it is 0 and maps to the empty string at the head of each
	/// array.
	/// </summary>
	public static int TEXT_HELP;	
	public static int TEXT_CREDITS = 1;
	public static int TEXT_RESET = 2;
	public static int TEXT_YES = 3;
	public static int TEXT_NO = 4;
	public static int TEXT_ACCEPT = 5;
	public static int TEXT_CANCEL = 6;	
	public static int TEXT_POST = 7;
	public static int TEXT_BACK_MENU = 8;
	public static int TEXT_LOADING = 9;
	public static int TEXT_PLAY = 10;
	public static int TEXT_CONTINUE = 11;
	public static int TEXT_MORE_GAMES = 12;
	public static int TEXT_LEVEL = 13;
	public static int TEXT_GAME_OVER = 14;
	public static int TEXT_SAVE = 15;
	public static int TEXT_PERFECT = 16;
	public static int TEXT_BONUS = 17;
	public static int TEXT_DOUBLE = 18;
	public static int TEXT_RETRY = 19;
	public static int TEXT_GREAT_SHOT = 20;
	public static int TEXT_SHOT_POWER = 21;
	/// <summary>
	/// Simulator types TEXT_BRIEFING_1. In English, entries 23 and 24 both hold the same short
	/// word, while the Spanish array holds other strings there, so these two ids do not give
	/// matching text across languages.
	/// </summary>
	public static int TEXT_BRIEFING_1 = 22;
	public static int TEXT_BRIEFING_2 = 23;
	public static int TEXT_BRIEFING_3 = 24;	
	public static int TEXT_TOUCH_SCREEN = 25;
	public static int TEXT_CLOCK = 26;
	public static int TEXT_FREEZ = 27;
	public static int TEXT_BOMB = 28;
	public static int TEXT_SUMMARY_SHOOTS = 29;
	public static int TEXT_SUMMARY_SHOOTS_SUCC = 30;
	public static int TEXT_SUMMARY_SHOOTS_PERCENT = 31;
	public static int TEXT_SUMMARY_SCORE = 32;	
	/// <summary>
	/// Five accuracy ratings, which Simulator.GetAccuracyStatus picks in rising order of accuracy.
	/// </summary>
	public static int TEXT_SUMMARY_ACC_1 = 33;
	public static int TEXT_SUMMARY_ACC_2 = 34;
	public static int TEXT_SUMMARY_ACC_3 = 35;
	public static int TEXT_SUMMARY_ACC_4 = 36;
	public static int TEXT_SUMMARY_ACC_5 = 37;
	public static int TEXT_SUMMARY_STATS = 38;
	public static int TEXT_ABOUT_US_OPTION = 39;		
	public static int TEXT_SOUND_ON = 40;
	public static int TEXT_SOUND_OFF = 41;
	public static int TEXT_BACK = 42;
	public static int TEXT_FULL_GAME = 43;
	
	/// <summary>
	/// Strings of the active language; it stays null until Initialize runs, so GetString called
	/// earlier throws.
	/// </summary>
	public static UnityScript.Lang.Array library;
	public static string language;
	
	/// <summary>
	/// Source arrays for both languages; after selection, Initialize empties the one it does not
	/// use.
	/// </summary>
	private static UnityScript.Lang.Array textLibraryES;
	private static UnityScript.Lang.Array textLibraryEN;
	/// <summary>
	/// Guards Initialize so that repeated calls, such as the one in Simulator.Start on every scene
	/// load, rebuild nothing.
	/// </summary>
	public static bool isInitialized = false;
	
	/// <summary>
	/// Builds both arrays on the first call only, then picks the active one.
	/// </summary>
	public static void Initialize()
	{
		
		if(!isInitialized)
		{
			isInitialized = true;
			// Entries are in id order: the string at position n belongs to the constant whose
			// value is n, starting with the empty string at 0. Adding a text needs a new constant
			// and a string at that same position in both arrays.
			textLibraryEN = new UnityScript.Lang.Array(new object[] {string.Empty,				 
			                          "\n\n\nAn original\nSample Studio game\n\nprogrammer:\nAlex Doe.\n\nGraphics:\nSam Roe\nJamie Poe\n\ncopyright sample studio 2011.\n\ninfo@studio.example\n\nwww.games.studio.example\n\nvisit our web.",
			                          "You are going to reset the records\nAre you sure?",
									  "Yes",
									  "No",
									  "\nAccept\n",
									  "\nCancel\n",									
									  "New Record!!! \n Uploap ranking?",
									  "Back to menu?",
									  "Loading . . . ",
									  "Start",
									  "Continue",
									  "More Games",
			                          "LEVEL",
									  "GAME OVER",
									  "¿Save progress?",
			                          "-PERFECT-",
			                          "BONUS",
			                          "(score x 2)",
			                          "Retry?",
			                          "great shot",
			                          "SHOT POWER!!!",
			                          "ACCESS TO THE SYSTEM . . .\n\n\nINITIALIZING . . .\n\n\nTRAINING AREA\n\n\nTEST SHOOTING ACCURACY\n\n\nCODENAME: GIBSON ",
			                          "Entering",
									  "Entering",
			                          "-touch the screen-",
			                          "EXTRA TIME!!!",
			                          "FROZEN TIME!!!",
			                          "SHOCK WAVE!!!",
			                          "SHOTS ",
			                          "SUCCESFULL SHOTS ",
			                          "ACCURACY ",
			                          "SCORE ",
			                          "MONKEY WITH A GUN",
			                          "ARE U DRUNK?",
			                          "GOOD BOY!",
			                          "EAGLE EYE!!",
			                          "----GOD----",
			                          "  STATS: \n\n\n",
			                          "About us",
			                          "Sound ON",
			                          "Sound OFF",
			                          "Back",
									  "Click here to get this game with no ads"
			                          });
			
			textLibraryES = new UnityScript.Lang.Array(new object[] {string.Empty,
			                          "\n\n\nUn juego original de\nSample Studio\n\nProgramado por:\nAlex Doe.\n\nGraficos:\nSam Roe\nJamie Poe\n\ncopyright sample studio 2011.\n\ninfo@studio.example\n\nwww.games.studio.example\n\nvisita nuestra página web.",
			                          "vas a resetear los records\nEstas seguro?",
			                          "Si",
			                          "No",
			                          "\nAcceptar\n",
			                          "\nCancelar\n",
									  "Nuevo Record!!! \n Actualizar puntuacion en el ranking?",
			                          "Volver al menu?",
									  "Cargando . . . ",
			                          "Comenzar",
			                          "Continuar",
			                          "Mas juegos",
			                          "Nivel",
			                          "JUEGO TERMINADO",
			                          "¿Guardar progreso?",
			                          "PERFECTO",
			                          "BONUS",
			                          "(puntuacion x 2)",
			                          "Reinterntarlo?",
			                          "Buen tiro",
			                          "SUPER DISPARO!!!",
			                          "ACCEDIENDO AL SISTEMA . . .\n\n\nINICIANDO . . .\n\n\nAREA DE ENTRENAMIENTO\n\n\nTEST DE PUNTERIA\n\n\nNOMBRE EN CLAVE: GIBSON ",
			                          "Buen tiro",
			                          "SUPER DISPARO!!!",
			                          "-toca la pantalla-",
			                          "TIEMPO EXTRA!!!",
			                          "TIEMPO CONGELADO!!!",
			                          "ONDA EXPANSIVA!!!",
			                          "DISPAROS ",
			                          "DISPAROS ACERTADOS: ",
			                          "PUNTERIA",
			                          "PUNTUACION ",
			                          "MONO CON PISTOLA",
			                          "¿HAS BEBIDO HOY?",
			                          "BUEN CHICO!",
			                          "OJO DE HALCON!",
			                          "----DIOS----",
			                          "  ESTADISTICAS: \n\n\n",
			                          "Creditos",
			                          "Activar sonido",
			                          "Desactivar sonido",
			                          "Volver",
			                          "Pulsa aqui para obtener la version sin publicidad"
			                          });			
			// Any language other than "es" falls back to English. Clearing the other array drops
			// its strings, and isInitialized stops any later call from rebuilding them, so the
			// language is fixed once chosen.
			if (GameManager.LANGUAGE == "es")
			{
				library = textLibraryES;
				textLibraryEN.Clear();			
			}
			else 
			{
				library = textLibraryEN;
				textLibraryES.Clear();
			}
		}
	}
	
	/// <summary>
	/// Returns the string at id, cast from the untyped array; the id must lie within the array's
	/// range.
	/// </summary>
	public static string GetString(int id)
	{
		return (string) library[id];
	}
	
	public virtual void Main() { }
}
