/*
 * Drives Host with the text lines a player would type and checks the strings Show prints, reading
 * objects through GameObject.Find where the text is not enough. Host and Engine keep their state
 * in statics, so each test starts with Play, whose Host.Begin loads MainMenu and removes every
 * object left by the test before, while Time.time keeps counting across tests.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    static string Play(params string[] lines)
    {
        string shown = Host.Begin();
        foreach (string line in lines)
        {
            shown = Host.Run(line);
        }
        return shown;
    }

    static int Count(string shown, string name)
    {
        // Counts "; name (" entries, so the first listed object is never counted and "Rapid
        // Shuriken" or the HUD's "Health = 2" do not match "; Shuriken (" or "; Health ("; "A (0);
        // B (1); B (2)" splits on "; B (" into three pieces, giving 2.
        return shown.Split("; " + name + " (").Length - 1;
    }

    [Theory]
    [InlineData("press Play", "SampleScene | ")]
    [InlineData("press About", "AboutScene | ")]
    public void MenuOpensScene(string line, string scene)
    {
        Assert.StartsWith(scene, Play(line));
    }

    [Fact]
    public void MovingRunsTheNinjaAndItsWeapon()
    {
        Assert.Contains("BabyNinja (4.00, 0.00) running; Shuriken (4.00, 0.00)", Play("press Play", "60 d"));
        Assert.Contains("BabyNinja (4.00, 0.00); Shuriken", Host.Run("1"));
    }

    [Fact]
    public void CameraFollowsWithinItsBounds()
    {
        Assert.Contains("Main Camera (3.40, 0.00)", Play("press Play", "60 d"));
        Assert.Equal(-10, GameObject.Find("Main Camera").transform.position.z, 0.1f);
        Assert.Contains("Main Camera (0.00, 3.00)", Play("press Play", "60 a", "240 w"));
    }

    [Fact]
    public void EnemiesHurtTheNinjaUntilGameOver()
    {
        Assert.Contains("| Health = 1 |", Play("press Play", "75 d", "30 a", "60"));
        Host.Run("30 a");
        Assert.StartsWith("GameOver | ", Host.Run("60"));
        Assert.StartsWith("MainMenu | ", Host.Run("press Menu"));
    }

    [Fact]
    public void WeaponAimsAndThrowsStarsThatExpire()
    {
        // With the camera at the origin, screen point (0, 360) maps to world (-8.89, 0), straight
        // left of the ninja.
        string shown = Play("press Play", "30 fire at 0 360");
        Assert.Contains("Shuriken (0.00, 0.00) 90°", shown);
        Assert.EndsWith("; NinjaStar (-4.83, 0.00) 90°", shown);
        Assert.Equal(2, Count(Host.Run("30 fire"), "NinjaStar"));
        Assert.Equal(0, Count(Host.Run("60"), "NinjaStar"));
    }

    [Fact]
    public void EnemiesChaseInRangeAndStopNearTheNinja()
    {
        Assert.Contains("Enemy (8.00, 1.00); Enemy (8.00, -1.00);", Play("press Play", "1"));
        Assert.Contains("Enemy (7.05, 0.80) running", Host.Run("60 d"));
        Host.Run("120");
        GameObject enemy = GameObject.Find("Enemy");
        Assert.Equal(0.5f, Vector2.Distance(enemy.transform.position, GameObject.Find("BabyNinja").transform.position), 0.04f);
        Assert.False(enemy.GetComponent<Animator>().GetBool("isRunning"));
    }

    [Theory]
    [InlineData(0, 101, "Health (8.00, 1.00)")]
    [InlineData(101, 0, "PickUp (8.00, 1.00)")]
    public void StarsKillAnEnemyThatDropsByItsChances(int pickupChance, int healthChance, string drop)
    {
        Play("press Play");
        Enemy enemy = GameObject.Find("Enemy").GetComponent<Enemy>();
        enemy.pickupChance = pickupChance;
        enemy.healthChance = healthChance;
        // With the camera at the origin, screen point (1216, 432) maps to world ((1216 / 640 - 1)
        // × 5 × 1280 / 720, (432 / 360 - 1) × 5) = (8, 1), where the first enemy stands.
        string shown = Host.Run("120 fire at 1216 432");
        Assert.Equal(1, Count(shown, "Enemy"));
        // Inactive templates are not shown, so three means the two copies placed by Host.Level
        // plus one drop.
        Assert.Equal(3, Count(shown, "PickUp") + Count(shown, "Health"));
        Assert.Contains(drop, shown);
    }

    [Fact]
    public void PickUpSpinsAndGivesTheRapidShuriken()
    {
        Assert.Contains("PickUp (3.00, 3.00) 10°", Play("press Play", "1"));
        string shown = Host.Run("45 d w");
        Assert.Equal(0, Count(shown, "PickUp") + Count(shown, "Shuriken"));
        Assert.Equal(9, Count(Host.Run("60 fire"), "NinjaStar"));
    }

    [Theory]
    [InlineData(1, "Health = 2")]
    [InlineData(3, "Health = 3")]
    public void HealthItemHealsUpToThree(float health, string text)
    {
        Play("press Play", "1");
        Assert.InRange(GameObject.Find("Health").transform.localScale.y, 0.5f, 1);
        GameObject.Find("BabyNinja").GetComponent<playerController>().Health = health;
        string shown = Host.Run("45 d s");
        Assert.Contains(text, shown);
        Assert.Equal(0, Count(shown, "Health"));
    }

    [Fact]
    public void EscapeLeavesAndTheFlagWins()
    {
        Assert.StartsWith("MainMenu | ", Play("press Play", "1 escape"));
        // 300 frames of d carry the ninja the 20 units to the flag at (20, 0), at the 4 units per
        // 60 frames seen in MovingRunsTheNinjaAndItsWeapon.
        Assert.StartsWith("YouyWin | ", Play("press Play", "300 d"));
        Assert.StartsWith("MainMenu | ", Host.Run("press Menu"));
    }
}
