/*
 * Runs the example program as a child process with a fresh temp folder as its data path,
 * optionally seeded with a BinaryFormatter-serialized SaveData named lvlInfo.dat, then pipes in
 * input lines and matches the printed screens with regexes. The program prints one screen at start
 * and one per input line, so seen's index 0 is the start screen and index n follows the nth line.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using Xunit;

// Each test starts the game as a user does, with a new data folder, types lines and reads what it shows.
public class Tests {
	/// <summary>
	/// Before any load the scene is null and prints empty, so the lazy group captures an empty
	/// string.
	/// </summary>
	const string scene = "scene: (.*?) \\|", alert = "alert: (.*)";

	static string play (string lines, SaveData save = null, bool dropSave = false) {
		string dir = Directory.CreateTempSubdirectory ().FullName;
		if (save != null)
			using (FileStream f = File.Create (dir + "/lvlInfo.dat")) new BinaryFormatter ().Serialize (f, save);
		Process p = Process.Start (new ProcessStartInfo ("dotnet", new [] { typeof (selectLVL).Assembly.Location, dir })
			{ RedirectStandardInput = true, RedirectStandardOutput = true });
		// Waiting for the first screen means Awake and Start have already read the save, so
		// dropSave removes it only afterwards.
		string started = p.StandardOutput.ReadLine () + "\n";
		if (dropSave) File.Delete (dir + "/lvlInfo.dat");
		p.StandardInput.Write (lines);
		// Closing input ends the program's read loop, so ReadToEnd returns once it exits.
		p.StandardInput.Close ();
		string output = started + p.StandardOutput.ReadToEnd ();
		Directory.Delete (dir, true);
		return output;
	}

	static string [] seen (string output, string pattern) {
		return Regex.Matches (output, pattern).Select (m => m.Groups [1].Value).ToArray ();
	}

	// 18 stars: world 1 from the first times, world 2 from index 11, where the loop takes it up.
	static SaveData save (int lives) {
		float [] times = new float [20];
		times [0] = 60000; times [1] = 40000; times [2] = times [4] = times [5] = times [6] = times [11] = 20000;
		return new SaveData { savetimetaken = times, savetotalScore = 7, savetotalTime = 12.5f, savelives = lives };
	}

	[Fact]
	public void NewGameGivesTwoLivesAndLoadsTheStage () {
		string output = play ("load_lvl Stage 5\nnext\n");
		Assert.Equal ("2", seen (output, "lives: (\\d*)") [0]);
		Assert.Equal (new [] { "", "Stage 5", "Stage 6" }, seen (output, scene));
	}

	[Fact]
	public void SaveFileRestoresProgressAndStarsAndTheLiveSessionKeepsThem () {
		string shown = "coins: 7 time: 12.5 lives: 3 .*\nworld1: .* stars 1 2 3 0 3 3 3 0 0\nworld2: .* stars 3 0 0 0 0 0 0 0 0";
		// Two matches: the start screen and the reopened one, shown after the file was deleted, so
		// its values come from the live persist object.
		Assert.Equal (2, Regex.Matches (play ("open\n", save (3), dropSave: true), shown).Count);
	}

	[Fact]
	public void NoLivesGivesTheAlertAndNextOpensAds () {
		string output = play ("load_lvl Stage 5\nnext\n", save (0));
		Assert.Equal (new [] { "", "", "ads" }, seen (output, scene));
		Assert.Equal ("No lives left to try, BUY some", seen (output, alert) [1]);
	}

	[Fact]
	public void Level9NeedsFifteenStarsForEachWorld () {
		Assert.Equal ("Earn - 15 - stars to unlock lvl 9", seen (play ("load_lvl_9 Stage 9\n"), alert) [1]);
		// The save's 18 stars unlock lvl 9 of world 1; after loadNext the same button needs 30.
		string output = play ("load_lvl_9 Stage 9\nloadNext\nload_lvl_9 Stage 29\n", save (3));
		Assert.Equal ("Stage 9", seen (output, scene) [1]);
		Assert.Equal ("Earn - 30 - stars to unlock lvl 9", seen (output, alert) [3]);
	}

	[Fact]
	public void AdsNeedASaveFile () {
		Assert.Equal ("You Have never Started the game", seen (play ("loadADS\n"), alert) [1]);
		Assert.Equal ("ads", seen (play ("loadADS\n", save (3)), scene) [1]);
	}

	[Fact]
	public void NextStageFollowsEightWithTwentyOneAndCountsOnInWorld2 () {
		string output = play ("load_lvl Stage 8\nnext\nloadNext\nload_lvl Stage 23\nnext\n");
		// loadNext leaves the loaded scene unchanged, so Stage 21 shows twice.
		Assert.Equal (new [] { "", "Stage 8", "Stage 21", "Stage 21", "Stage 23", "Stage 24" }, seen (output, scene));
	}

	[Fact]
	public void WorldPanelsSlideAndAreRestoredWhenTheScreenOpensAgain () {
		string output = play ("loadNext\nopen\nloadPrev\nopen\n");
		Assert.Equal (new [] { "False", "True", "True", "False", "False" }, seen (output, "world2: slideIN (\\w+)"));
	}

	[Fact]
	public void AFrameTurnsTheSpinnerAndEscapeGoesToTheMenu () {
		string output = play ("frame\nEscape\n");
		// Time.deltaTime is 1 and Escape also runs an Update, so the spinner turns 90 degrees in
		// each of the two frames.
		Assert.Equal (new [] { "0", "90", "180" }, seen (output, "spinner: (.*) degrees"));
		Assert.Equal (new [] { "", "", "menu" }, seen (output, scene));
	}
}
