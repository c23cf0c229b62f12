/*
 * Checks that GameManager.Initialize sets LANGUAGE from the current process culture, and that
 * TextLibrary then returns that language's strings.
 */
using UnityEngine;
using Xunit;

public class BuildTests
{
	[Theory]
	[InlineData("es-ES", "es", "Cargando . . . ", "Estas seguro?")]
	[InlineData("en-GB", "en", "Loading . . . ", "Are you sure?")]
	public void InitializePicksTheLanguageOfTheProcessCulture(string culture, string language, string loading, string reset)
	{
		Host.Fresh(culture);
		GameManager.Initialize();
		Assert.Equal(language, GameManager.LANGUAGE);
		Assert.Equal(loading, TextLibrary.GetString(TextLibrary.TEXT_LOADING));
		// EndsWith is used because the reset text may lead into the question.
		Assert.EndsWith(reset, TextLibrary.GetString(TextLibrary.TEXT_RESET));
	}
}
