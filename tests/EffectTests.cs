using System;
using UnityEngine;
using UnityStandardAssets.Water;
using Xunit;

public class EffectTests : GameTest
{
	[Fact]
	public void WaterWavesWrapTheirOffsetIntoZeroToOne ()
	{
		var water = new GameObject ("Water");
		water.AddComponent<WaterBasic> ();
		Host.Frame (10);
		var renderer = water.AddComponent<Renderer> ();
		Host.Frame (0);
		var material = renderer.sharedMaterial = new Material ();
		material.SetVector ("WaveSpeed", new Vector4 (1.3f, 0.2f, -0.3f, 0));
		material.SetFloat ("_WaveScale", 2);
		Host.Frame (0);
		var offset = material.GetVector ("_WaveOffset");
		Assert.Equal (0.3f, offset.x, 4);
		Assert.Equal (0.2f, offset.y, 4);
		Assert.Equal (0.7f, offset.z, 4);
		Assert.Equal (0f, offset.w, 4);
	}

	[Fact]
	public void DisplacementKeywordsFollowTheComponent ()
	{
		var water = new GameObject ("Water");
		water.AddComponent<WaterBase> ();
		var displace = water.AddComponent<Displace> ();
		Assert.True (Shader.IsKeywordEnabled ("WATER_VERTEX_DISPLACEMENT_ON"));
		Assert.False (Shader.IsKeywordEnabled ("WATER_VERTEX_DISPLACEMENT_OFF"));
		displace.enabled = false;
		Assert.False (Shader.IsKeywordEnabled ("WATER_VERTEX_DISPLACEMENT_ON"));
		Assert.True (Shader.IsKeywordEnabled ("WATER_VERTEX_DISPLACEMENT_OFF"));

		displace.enabled = true;
		var sea = new GameObject ("Sea");
		sea.SetActive (false);
		sea.AddComponent<WaterBase> ();
		sea.AddComponent<GerstnerDisplace> ().enabled = false;
		sea.SetActive (true);
		Assert.False (Shader.IsKeywordEnabled ("WATER_VERTEX_DISPLACEMENT_ON"));
		Assert.True (Shader.IsKeywordEnabled ("WATER_VERTEX_DISPLACEMENT_OFF"));
	}

	[Fact]
	public void MeshContainerWritesEditsBackOnUpdate ()
	{
		var mesh = new Mesh { vertices = new[] { new Vector3 (1, 2, 3) }, normals = new[] { new Vector3 (0, 1, 0) } };
		var container = new MeshContainer (mesh);
		container.vertices [0] = new Vector3 (4, 5, 6);
		container.normals [0] = new Vector3 (1, 0, 0);
		Assert.Equal (new Vector3 (1, 2, 3), mesh.vertices [0]);
		container.Update ();
		Assert.Equal (new Vector3 (4, 5, 6), mesh.vertices [0]);
		Assert.Equal (new Vector3 (1, 0, 0), mesh.normals [0]);
	}

	[Fact]
	public void PulsingScaleMovesAtMostTenUnitsASecond ()
	{
		var pulse = new GameObject ("Pulse").AddComponent<loopScale> ();
		pulse.speed = 5 * (float)Math.PI;
		pulse.scale = new Vector3 (4, 1, 1);
		pulse.transisitionState = 2;
		pulse.transform.localScale = new Vector3 (10, 4, 2);
		// After 0.1 s, sin(count) is 1, so the target is (4 + 1, 1 + 1, 1 + 1) * 2; one unit of the way there.
		Host.Frame (0.1f);
		var scale = pulse.transform.localScale;
		Assert.Equal (10, scale.x, 4);
		Assert.Equal (4, scale.y, 4);
		Assert.Equal (3, scale.z, 4);
	}
}
