/*
 * Runs the example's top-level program through its entry point and checks the lines the stubbed
 * engine prints for gizmos, labels, health bars and lost cars. Console output is captured for each
 * test instance, and Dispose puts back the console, the main camera and the time scale, since
 * these are static and the tests change them.
 */
using UnityEngine;
using Xunit;

// One class, so that the tests reading printed lines run one at a time.
public class Tests : IDisposable {
	readonly StringWriter output = new();
	readonly TextWriter console = Console.Out;
	readonly Camera main = Camera.main;

	public Tests() => Console.SetOut(output);
	public void Dispose() { Console.SetOut(console); Camera.main = main; Time.timeScale = 1; }

	// All that the example has printed, this run last.
	string[] Run(params string[] args) {
		typeof(Scene).Assembly.EntryPoint.Invoke(null, new object[] { args });
		// The output ends with a newline, so the split leaves an empty last element, which the
		// range drops.
		return output.ToString().Split('\n')[..^1];
	}

	[Fact]
	public void Gizmo() {
		// The expected cube matrix matches the gizmo that Program places at z 5 and turns 90
		// degrees about y, while the ray is expected under the identity matrix.
		var matrix = Matrix4x4.TRS(new Vector3(0, 0, 5), Quaternion.Euler(0, 90, 0), Vector3.one);
		Assert.Equal(new[] { $"DrawRay {Color.white} (0, 0, 5) (2, 0, 0) matrix {Matrix4x4.identity}", $"DrawCube {Color.white} (0, 0, 0) (2, 2, 2) matrix {matrix}" }, Run("Cup")[..2]);
	}

	[Fact]
	public void PlayersCarHasNoBar() => Assert.DoesNotContain(Run("Cup"), line => line.StartsWith("Label"));

	[Fact]
	public void LabelAndBarsInCupAndPolice() {
		Assert.Equal(new[] {
			$"Label 2nd {Color.white} {new Rect(555, 303, 50, 15)}",
			$"DrawTexture black {new Rect(555, 320, 50, 3)}",
			$"DrawTexture health {new Rect(555, 320, 20, 3)}" }, Run("Cup", "100", "40")[3..6]);
		Assert.Contains($"Label Police {Color.blue} {new Rect(465, 303, 50, 15)}", Run("Police", "40"));
	}

	[Fact]
	public void LostCar() {
		// A health of 0 should give exactly one Detonator at that car's position and a count of 1
		// after both frames, so the loss is counted once.
		var lines = Run("Cup", "0");
		Assert.Equal($"Instantiate Detonator at {new Vector3(3, 0, 10)}", Assert.Single(lines, line => line.StartsWith("Instantiate")));
		Assert.Equal("lost cars 1", lines[^1]);
	}

	[Fact]
	public void NothingDrawnWhenHidden() {
		foreach (var hide in new Action<HealthBar, GameUI>[] {
			(bar, ui) => bar.lostCar = true,
			(bar, ui) => bar.transform.position = new Vector3(0, 0, 111),
			(bar, ui) => ui.gameStart = false,
			(bar, ui) => ui.gameFinish = true,
			(bar, ui) => bar.health_bar = false,
			(bar, ui) => bar.body.isVisible = false,
			(bar, ui) => Time.timeScale = 0 }) {
			// Each pass builds a new scene and then hides the bar at place 1 in one way; the
			// captured output must stay empty after all seven passes.
			var car = Scene.Build(GameMode.Cup, new[] { 100f })[1];
			hide(car.GetComponent<HealthBar>(), Camera.main.GetComponent<GameUI>());
			car.SendMessage("OnGUI");
		}
		Assert.Empty(output.ToString());
	}
}
