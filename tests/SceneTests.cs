/*
 * Checks the mission scene's objects other than GP_manager: the hostage, the mine, the moving
 * props and the intro. It reads positions, animator states, material values and active flags after
 * Engine.Run or Engine.Frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// Jobs 18-20 of shared/JOBS.md and the intro's paths: the mission scene's other objects.
public class SceneTests {
	[Fact]
	public void HostageRunsToSafetyAfterTheKillsAndDiesOnce() {
		// The first rescue call does not move the hostage, whose z stays 0. The second sends it to
		// within 1 unit of SafePoint, where it idles. Die plays Death only once. Game over follows
		// about 2 s later, and time is set back to 1 so that the hostage can be destroyed within 8
		// s.
		Load(1);
		Hostage hostage = Get<Hostage>("Hostage");
		hostage.Rescue_hostage();
		Engine.Run(1);
		Assert.Equal(0, Find("Hostage").transform.position.z);
		hostage.Rescue_hostage();
		Engine.Run(6);
		Assert.True(Vector3.Distance(Find("Hostage").transform.position, Find("SafePoint").transform.position) <= 1);
		Assert.True(Get<Animator>("Hostage").GetCurrentAnimatorStateInfo(0).IsName("Idle"));
		hostage.Die();
		Assert.True(Get<Animator>("Hostage").GetCurrentAnimatorStateInfo(0).IsName("Death"));
		Get<Animator>("Hostage").Play("Idle");
		hostage.Die();
		Assert.True(Get<Animator>("Hostage").GetCurrentAnimatorStateInfo(0).IsName("Idle"));
		Engine.Run(2.1f);
		Assert.True(Active("GameOver"));
		Time.timeScale = 1;
		Engine.Run(8);
		Assert.False(hostage);
	}

	[Fact]
	public void MineGlowPulsesAndWarnsOnceWithinNineUnits() {
		Load(1);
		Material glow = Get<Renderer>("Mine").material;
		// Samples the glow power for 42 frames. The values must peak near 1, bottom out between
		// 0.25 and 0.3, and rise, fall and rise again at the sampled frames.
		float[] pulse = new float[42];
		for (int i = 0; i < pulse.Length; i++) {
			Engine.Frame(Frame);
			pulse[i] = glow.GetFloat("_InnerColorPower");
		}
		Assert.InRange(pulse.Max(), 0.95f, 1);
		Assert.InRange(pulse.Min(), 0.25f, 0.3f);
		Assert.True(pulse[5] < pulse[6] && pulse[16] > pulse[17] && pulse[27] < pulse[28]);
		// Moving from x 10.5 to 11.5 crosses the warning distance. A copy of the mine placed 5
		// units from the player must not warn again.
		Find("FPS Player").transform.position = new Vector3(10.5f, 0, 0);
		Engine.Frame(Frame);
		Assert.False(Active("MinesNearby"));
		Find("FPS Player").transform.position = new Vector3(11.5f, 0, 0);
		Engine.Frame(Frame);
		Assert.True(Active("MinesNearby"));
		Engine.Run(2.1f);
		GameObject second = Object.Instantiate(Find("Mine"));
		second.transform.position = new Vector3(-20, 0, 0);
		Find("FPS Player").transform.position = new Vector3(-15, 0, 0);
		Engine.Run(0.1f);
		Assert.False(Active("MinesNearby"));
	}

	[Fact]
	public void SceneMotionBobsTurnsAndAnimates() {
		// Pointer1 rises 5 units every 0.25 s and the pickup turns 10° per second. The guard's gun
		// appears only after about 32 s more.
		Load(1);
		Engine.Run(0.25f);
		Assert.Equal(5, Find("Pointer1").transform.position.y, 0);
		Engine.Run(0.25f);
		Assert.Equal(10, Find("Pointer1").transform.position.y, 0);
		float turned = Find("Pickup").transform.eulerAngles.y;
		Engine.Run(1);
		Assert.Equal(10, Find("Pickup").transform.eulerAngles.y - turned, 2);
		Assert.True(Get<Animator>("Soldier").GetCurrentAnimatorStateInfo(0).IsName("Salute"));
		Assert.True(Get<Animator>("Guard").GetCurrentAnimatorStateInfo(0).IsName("Patrol"));
		Assert.False(Active("Guard Gun"));
		Engine.Run(32);
		Assert.True(Active("Guard Gun"));
	}

	[Fact]
	public void IntroShowsOtherInfoOrTheTaskAndFlyingCamera() {
		// Mission 3 shows other_level_info. After loading scene 1 directly, the flying camera
		// shows and the target task stays at index 2.
		Load(3);
		Assert.True(Active("other_level_info"));
		Assert.False(Active("Level_One_info"));
		Application.LoadLevel(1);
		Engine.Frame(Frame);
		Assert.False(Active("Level_One_info"));
		Assert.Equal(Scenes.MissionTask[2], Text("TxtTargetTask"));
		Assert.True(Active("FlyingCamera"));
	}
}
