/*
 * Saves values of several types through ES2, then resets the engine so they are read back from the
 * file under a fresh random folder of persistentDataPath, and checks missing keys and a key saved
 * again as another type.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class Es2Tests
{
	[Fact]
	public void ValuesSurviveReopeningTheFileAndKeysMayChangeType()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Engine.Reset();
		ES2.Save(3500, "PLAYER_MONEY");
		ES2.Save(0.65f, "MUSIC_VOLUME");
		ES2.Save("12:00", "HOUSE_1_TIME");
		ES2.Save(true, "DEFAULT_CONFIG");
		Engine.Reset();
		Assert.Equal(3500, ES2.Load<int>("PLAYER_MONEY"));
		Assert.Equal(0.65f, ES2.Load<float>("MUSIC_VOLUME"));
		Assert.True(ES2.Exists("DEFAULT_CONFIG"));
		Assert.Throws<KeyNotFoundException>(() => ES2.Load<int>("NO_SUCH_KEY"));
		Assert.False(ES2.Exists("NO_SUCH_KEY"));
		ES2.Save(7, "HOUSE_1_TIME");
		Engine.Reset();
		Assert.Equal(7, ES2.Load<int>("HOUSE_1_TIME"));
	}
}
