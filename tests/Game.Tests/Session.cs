using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Boots the game as the player does, against the server stand-in started in-process with the test's replies.
public sealed class Session : IDisposable
{
	public readonly GameServer Server;
	public readonly Player Player;
	readonly string _dataDir;

	public Session(string replies, bool returningPlayer = false)
	{
		// Each session gets its own data folder, so saved state never carries from one test to the
		// next; Dispose deletes it.
		_dataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", _dataDir);
		// These statics outlive a session, so login state, first-login flag, alerts and the random
		// seed are reset before every boot to keep screens repeatable.
		LoginManager.Account = string.Empty;
		LoginManager.Password = string.Empty;
		Global.isFirstLogin = !returningPlayer;
		UnityEngine.Random.InitState(12345);
		LoginPanel.isShowTeamReAlertWhenLogin = true;
		LoginPanel.isShowSurvivalReAlertWhenLogin = true;
		Server = new GameServer(replies);
		Server.Start(0);
		// The player connects to the port the server reports after starting, not to a fixed one.
		Player = new Player(Server.HttpPort.ToString());
	}

	// Boots the game with LoginTests' replies plus these HTTP replies (and team-socket pushes after BReConnect's), then waits for the lobby.
	public static Session Lobby(string http, string team = "")
	{
		// The comma is added only when there are HTTP entries, so an empty string still leaves
		// valid JSON; team pushes follow the empty first reply.
		Session game = new Session(LoginTests.Replies.Replace("'http': {", "'http': {" + http + (http.Length > 0 ? "," : "")).Replace("'replies': [ {} ]", "'replies': [ {}" + team + " ]"));
		game.Until(() => game.Received("team BReConnect"));
		game.Player.Tick(5);
		return game;
	}

	// Each command as the player types it, with a few frames after it.
	public void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Player.Run(command);
			Player.Tick(5);
		}
	}

	public string Tree(string path = null)
	{
		return Player.Run(path == null ? "tree" : "tree " + path);
	}

	public bool Shows(string text)
	{
		return Tree().Contains(text);
	}

	// Runs frames until the condition holds, giving the sockets time to answer.
	public void Until(Func<bool> condition, int frames = 200)
	{
		// The condition is checked before each frame, so one that already holds costs no frames.
		for (int i = 0; i < frames && !condition(); i++)
		{
			Player.Tick(1);
		}
		// Checked once more so a condition met on the last frame still passes.
		if (!condition())
		{
			throw new TimeoutException("not reached; server log:\n" + string.Join("\n", Server.Log.ToArray()) + "\nscreen:\n" + Tree());
		}
	}

	public bool Received(string line)
	{
		return Server.Log.ToArray().Any(l => l.StartsWith(line));
	}

	// The scene ends as a player leaves it: a stage still loading finishes, then goes with its listeners.
	public void Dispose()
	{
		Player.Tick(2);
		// The stage is disposed and the private field then cleared, so the next session's
		// StageManager starts with no stage.
		StageManager.CurrentStage?.Dispose();
		typeof(StageManager).GetField("_currentStage", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		PlayerLoop.Reset();
		Server.Stop();
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
		if (Directory.Exists(_dataDir))
		{
			Directory.Delete(_dataDir, true);
		}
	}
}
