using UnityEngine;

// Plays the engine's part: builds the scene, calls Start, then runs two frames.
var cars = Scene.Build(Enum.Parse<GameMode>(args[0]), args.Skip(1).Select(float.Parse).ToArray());
var gizmo = new GameObject();
gizmo.transform.position = new Vector3(0, 0, 5);
gizmo.transform.rotation = Quaternion.Euler(0, 90, 0);
gizmo.AddComponent<GizmoObject>().GSize = 2;
for (int frame = 0; frame < 2; frame++) {
	foreach (var message in new[] { "Update", "OnGUI" })
		foreach (var car in cars) car.SendMessage(message);
	Gizmos.matrix = Matrix4x4.identity;
	gizmo.SendMessage("OnDrawGizmos");
}
Console.WriteLine($"lost cars {Camera.main.GetComponent<GameUI>().lostCars}");

public static class Scene {
	// The main camera, the player's car, then an AI car for each health, by place.
	public static List<GameObject> Build(GameMode mode, float[] health) {
		var camera = new GameObject();
		Camera.main = camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 3, -10);
		var ui = camera.AddComponent<GameUI>();
		ui.gameMode = mode;
		ui.gameStart = true;
		var cars = new List<GameObject>();
		for (int place = 0; place <= health.Length; place++) {
			var car = new GameObject();
			car.transform.position = new Vector3(place * 3, 0, 10);
			car.AddComponent<VehicleControl>().player = place == 0;
			var ai = car.AddComponent<AIVehicle>();
			ai.player = cars.FirstOrDefault() ?? car;
			ai.playerNumber = place;
			var bar = car.AddComponent<HealthBar>();
			bar.body = car.AddComponent<MeshRenderer>();
			bar.myStyle = new GUIStyle();
			bar.tex = new Texture2D { name = "health" };
			bar.texBlack = new Texture2D { name = "black" };
			bar.DetonatorB = new GameObject { name = "Detonator" };
			car.SendMessage("Start");
			// Damage, after Start has taken the full health.
			if (place > 0) bar.health = health[place - 1];
			cars.Add(car);
		}
		return cars;
	}
}
