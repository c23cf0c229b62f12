/*
 * Checks what moves on its own during a round, how a fallen link is recycled, the weapon's
 * projectile, and Gibson's aim sectors. The sector checks use a bare new Gibson with no level
 * loaded.
 */
using UnityEngine;
using Xunit;

public class WorldTests
{
	[Fact]
	public void LinksSceneryPopUpsGyroAndSpritesMoveDuringPlay()
	{
		Levels.Round();
		Transform link = Host.Object("link0").transform, scenery = Host.Object("scenery").transform;
		float linkY = link.position.y, sceneryY = scenery.position.y;
		GameObject gyro = Levels.Spawn(Levels.Enemies.enemyGyro, 3, 1);
		Quaternion turned = gyro.transform.rotation;
		Host.Run("wait 0.5");
		// In 0.5 s the links fall 0.75, a speed of 1.5 units a second, and the scenery falls 0.15.
		Assert.Equal(linkY - 0.75f, link.position.y, 0.01f);
		Assert.Equal(sceneryY - 0.15f, scenery.position.y, 0.01f);
		Assert.NotEqual(turned.eulerAngles, gyro.transform.rotation.eulerAngles);
		gyro.GetComponent<Enemy>().Explosion();
		Host.Run("wait 0.02");
		GameObject popUp = Player.objects.Find(o => o.name == "scoreUp(Clone)");
		Material sprite = Player.objects.Find(o => o.name == "explosion(Clone)").renderer.material;
		Vector3 tile = sprite.mainTextureOffset;
		float popY = popUp.transform.position.y;
		Host.Run("wait 0.5");
		// The pop-up rises 0.45 in 0.5 s while fading, and is gone within 2 s of its spawn.
		Assert.Equal(popY + 0.45f, popUp.transform.position.y, 0.01f);
		Assert.True(popUp.renderer.material.color.a < 1);
		Assert.NotEqual(tile, (Vector3) sprite.mainTextureOffset);
		Host.Run("wait 1.5");
		Assert.False(popUp);
	}

	[Fact]
	public void LinkBelowTheBottomGoesBackOnTop()
	{
		Levels.Round();
		LinksManager links = Host.Object("LinksManager").GetComponent<LinksManager>();
		Link fallen = links.linksOnGame[0], reserve = links.linksOnReserve[0];
		float top = links.topLink.transform.position.y;
		// Below -10, a playing link swaps with the first reserve link. The reserve becomes topLink
		// at 3.11 above the old top, less the 0.03 the top fell in that 0.02 s frame. The fallen
		// link is parked at y 12000 with movement off.
		fallen.transform.position = new Vector3(-7.5f, -10.1f, 2);
		Host.Run("wait 0.02");
		Assert.Same(reserve, links.linksOnGame[0]);
		Assert.Same(fallen, links.linksOnReserve[0]);
		Assert.Same(reserve, links.topLink);
		Assert.Equal(top - 0.03f + 3.11f, reserve.transform.position.y, 0.01f);
		Assert.Equal(12000, fallen.transform.position.y);
		Assert.False(fallen.allowMovement);
	}

	[Fact]
	public void WeaponFiresAProjectileThatExplodesOnWhatItHits()
	{
		Levels.Round();
		Player.objects.FindAll(o => o.name.EndsWith("(Clone)")).ForEach(o => Object.Destroy(o));
		string fired = Host.Run(Levels.Click(0, 1), "screen");
		Assert.Contains("projectile(Clone)", fired);
		Rigidbody shot = Host.Object("projectile(Clone)").rigidbody;
		// Launch speed is 1000 / mass; within 0.6 s the projectile hits, and its explosion shows
		// at the clicked point, 400, 216.
		Assert.Equal(1000 / shot.mass, shot.velocity.magnitude, 0.01f);
		Assert.DoesNotContain("explosion(Clone)", fired);
		string hit = Host.Run("wait 0.6", "screen");
		Assert.DoesNotContain("projectile(Clone)", hit);
		Assert.Contains("explosion(Clone) at 400 216", hit);
	}

	[Fact]
	public void AimSectorsTurnAtTheirEdgesAndGiveTheirSide()
	{
		Gibson gibson = new Gibson();
		// Angles are paired across each edge. Near 0 the sector is LEFT and near ±180 it is RIGHT,
		// and 180 and 200 both give RIGHT_CENTER.
		int[] angles = { -101, -100, -78, -77, -11, -10, 11, 12, 78, 79, 101, 102, 166, 167, -169, -168, -123, -122, 180, 200 };
		int[] sectors = { Gibson.AIM_ANGLE_RIGHT_DOWN_67, Gibson.AIM_ANGLE_BOTTOM, Gibson.AIM_ANGLE_BOTTOM, Gibson.AIM_ANGLE_LEFT_DOWN_67,
			Gibson.AIM_ANGLE_LEFT_DOWN_22, Gibson.AIM_ANGLE_LEFT_CENTER, Gibson.AIM_ANGLE_LEFT_CENTER, Gibson.AIM_ANGLE_LEFT_UP_22,
			Gibson.AIM_ANGLE_LEFT_UP_67, Gibson.AIM_ANGLE_TOP, Gibson.AIM_ANGLE_TOP, Gibson.AIM_ANGLE_RIGHT_UP_67,
			Gibson.AIM_ANGLE_RIGHT_UP_22, Gibson.AIM_ANGLE_RIGHT_CENTER, Gibson.AIM_ANGLE_RIGHT_CENTER, Gibson.AIM_ANGLE_RIGHT_DOWN_22,
			Gibson.AIM_ANGLE_RIGHT_DOWN_45, Gibson.AIM_ANGLE_RIGHT_DOWN_67, Gibson.AIM_ANGLE_RIGHT_CENTER, Gibson.AIM_ANGLE_RIGHT_CENTER };
		for (int i = 0; i < angles.Length; i++)
			Assert.Equal(sectors[i], gibson.GetSectorToAim(angles[i]));
		Assert.Equal(Gibson.DIR_LEFT, gibson.GetSectorToAimDirection(Gibson.AIM_ANGLE_LEFT_UP_45));
		Assert.Equal(Gibson.DIR_RIGHT, gibson.GetSectorToAimDirection(Gibson.AIM_ANGLE_RIGHT_DOWN_22));
		// TOP counts as DIR_LEFT.
		Assert.Equal(Gibson.DIR_LEFT, gibson.GetSectorToAimDirection(Gibson.AIM_ANGLE_TOP));
	}
}
