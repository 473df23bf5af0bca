/*
 * Loads the Tools scene for each test and drives its debug components through GameRun.Do scripts.
 * It covers the rich-text console, the FPS counter, the screenshot key, the viewport camera, the
 * language popup and the button that deactivates an object. Each test asserts on the drawn-call
 * text that "show" returns, on log lines, on the files written, or on Unity state.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The drop-in components, run in the Tools scene as the host builds it.</summary>
public class ToolsTests
{
	[Fact]
	public void DebugConsoleShowsRichTextAndHidesAndClears()
	{
		GameRun run = new GameRun("Tools");
		// The "console" command adds plain white text, and the direct call adds a bold, italic,
		// red line after it.
		run.Do("console hello");
		SimpleDebugConsole.AddConsoleText("x", false, true, true, "#ff0000ff");
		Assert.Contains("\"\\n<color=#ffffffff>hello</color><b><i><color=#ff0000ff>x</color></i></b>\"", run.Do("wait 0.1", "show"));
		// Tap y 364 is GUI y 1556, inside the Show Console toggle at 1536 to 1576; tapping it
		// again shows the text again.
		string hidden = run.Do("tap 100 364", "show");
		Assert.Contains("Toggle [0,1536,200,40] \"Show Console\" off", hidden);
		Assert.DoesNotContain("hello", hidden);
		Assert.Contains("hello", run.Do("tap 100 364", "show"));
		// A tap at x 300 on the same row clears the console, so the text is gone even while it is
		// shown.
		Assert.DoesNotContain("hello", run.Do("tap 300 364", "show"));
	}

	[Fact]
	public void FpsCounterShowsItsStatsUntilItsToggleHidesThem()
	{
		GameRun run = new GameRun("Tools");
		// Two seconds of simulated 60 fps frames give 16.7 ms per frame, and min, max and average
		// land at 59 or 60.
		string shown = run.Do("wait 2", "show");
		Assert.Contains("\"16.7 ms (60 fps)\"", shown);
		Assert.Matches("\"Min: \\[(59|60)\\], Max: \\[(59|60)\\] AVG: \\[(59|60)\\]\"", shown);
		Assert.Contains("\"Resolution [1080x1920]\"", shown);
		Assert.Matches("\"VRAM: \\[0\\] MB, RAM: \\[[1-9][0-9]*\\] MB\"", shown);
		// Tap y 1900 is GUI y 20, which turns the Show FPS toggle off.
		string hidden = run.Do("tap 100 1900", "show");
		Assert.Contains("\"Show FPS\" off", hidden);
		Assert.DoesNotContain("fps)", hidden);
	}

	[Fact]
	public void ScreenShotKeyWritesOneLayeredImageAResolution()
	{
		GameRun run = new GameRun("Tools");
		Directory.SetCurrentDirectory(run.Dir);
		// A single key press writes two images, logging one line for each.
		Assert.Equal(2, run.Do("key S").Split("Took screenshot to: screen_").Length - 1);
		// The two sizes are a quarter and a half of the 1080 x 1920 screen.
		foreach ((int w, int h) in new[] { (270, 480), (540, 960) })
		{
			byte[] png = File.ReadAllBytes(Directory.GetFiles(run.Dir, "screen_" + w + "x" + h + "_*.png").Single());
			// In a PNG, IHDR width and height are big-endian ints at bytes 16 and 20, after the
			// 8-byte signature and the chunk's length and type.
			Assert.Equal(w, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
			Assert.Equal(h, png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]);
			// The first pixel of the first row reads the same whatever the row's filter.
			MemoryStream idat = new MemoryStream();
			// The walk starts after the signature; each chunk takes length + 12 bytes (length,
			// type, data, CRC), and the IDAT data joins into one zlib stream.
			for (int i = 8; i < png.Length; )
			{
				int length = png[i] << 24 | png[i + 1] << 16 | png[i + 2] << 8 | png[i + 3];
				if (png[i + 4] == 'I' && png[i + 5] == 'D')
					idat.Write(png, i + 8, length);
				i += length + 12;
			}
			idat.Position = 0;
			byte[] pixel = new byte[5];
			// The first byte is the row's filter type, and the next four are the first pixel's
			// RGBA.
			new ZLibStream(idat, CompressionMode.Decompress).ReadExactly(pixel);
			// Back (0.2, 0.4, 0.6, 1) with the faint front (0.5, 0, 0, 0.2) added.
			Assert.Equal(new byte[] { 178, 102, 153, 255 }, pixel.Skip(1).ToArray());
		}
		GameObject.Find("ScreenShots").GetComponent<SimpleScreenShotMaker>().m_enEncodeType = SimpleScreenShotMaker.ENCODE_TYPE.JPG;
		run.Do("wait 1.1", "key S");
		byte[] jpg = File.ReadAllBytes(Directory.GetFiles(run.Dir, "screen_540x960_*.jpg").Single());
		// A JPEG begins with the FF D8 start-of-image marker.
		Assert.Equal(new byte[] { 0xFF, 0xD8 }, jpg.Take(2).ToArray());
		// A failed write still gives the game its time back.
		GameObject.Find("ScreenShots").GetComponent<SimpleScreenShotMaker>().m_sPath = Path.Combine(run.Dir, "missing") + "/";
		Assert.Contains("[exception] DirectoryNotFoundException", run.Do("wait 1.1", "key S"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ViewportCameraFollowsItsAnchorsAndIsOffWhileTheTopLeftOneIsInactive()
	{
		GameRun run = new GameRun("Tools");
		run.Do("wait 0.1");
		Camera camera = GameObject.Find("ViewportCamera").GetComponent<Camera>();
		// Anchors at (-2, 3) and (2, -1) seen by the main camera (size 5, 1080 x 1920).
		Assert.Equal(156f / 1080, camera.rect.x, 4);
		Assert.Equal(0.4f, camera.rect.y, 4);
		Assert.Equal(768f / 1080, camera.rect.width, 4);
		Assert.Equal(0.4f, camera.rect.height, 4);
		Assert.Equal(0.4f, camera.orthographicSize, 4);
		Assert.True(camera.enabled);
		// The click deactivates the top-left anchor, which turns the camera off.
		run.Do("click BtnHideAnchor");
		Assert.False(camera.enabled);
	}

	[Fact]
	public void LanguagePopupListsTheKnownLanguagesAndPickingOneSetsIt()
	{
		GameRun run = new GameRun("Tools");
		Assert.Contains("popup Languages [English, Italiano, Deutsch] = English", run.Do("wait 0.1", "show"));
		Assert.Contains("[language] Italiano", run.Do("select Languages Italiano"));
		Assert.Equal("Italiano", Localization.language);
	}

	[Fact]
	public void ButtonActivateSetsItsTargetInactive()
	{
		GameRun run = new GameRun("Tools");
		Assert.NotNull(GameObject.Find("AnchorTopLeft"));
		run.Do("click BtnHideAnchor");
		// GameObject.Find skips inactive objects, so null here shows the target was deactivated.
		Assert.Null(GameObject.Find("AnchorTopLeft"));
	}
}
