using UnityEngine;
using Xunit;

public class BuildTests
{
	[Theory]
	[InlineData("es-ES", "es", "Cargando . . . ")]
	[InlineData("en-GB", "en", "Loading . . . ")]
	public void InitializePicksTheLanguageOfTheProcessCulture(string culture, string language, string loading)
	{
		Host.Fresh(culture);
		GameManager.Initialize();
		Assert.Equal(language, GameManager.LANGUAGE);
		Assert.Equal(loading, TextLibrary.GetString(TextLibrary.TEXT_LOADING));
	}
}
