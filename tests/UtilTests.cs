/*
 * Checks small helpers: angle and time formatting, anchor cloning, fading a whole hierarchy,
 * ambient light, and the police car container.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class UtilTests : SceneTest
{
	[Fact]
	public void AnglesAndTimesAreFormatted()
	{
		// 270 is brought into signed range as -90.
		Assert.Equal(-90, UtilParking.NormalizeAngleDeg(270), 3);
		// The short way from 350 to 10 is 20 degrees across 0, not 340.
		Assert.Equal(20, UtilParking.ShortAngleDifDeg(10, 350), 3);
		// 75.25 s is 1 minute, 15 seconds and 25 hundredths.
		Assert.Equal("01:15:25", UtilParking.FormatSeconds(75.25f));
	}

	[Fact]
	public void CloneAnchorCopiesIntoANewAnchor()
	{
		UIRect.AnchorPoint anchor = new UIRect.AnchorPoint();
		anchor.Set(new GameObject("Target").transform, 0.5f, 12);
		UIRect.AnchorPoint clone = UtilParking.cloneAnchor(anchor);
		Assert.NotSame(anchor, clone);
		Assert.Equal((anchor.target, 0.5f, 12), (clone.target, clone.relative, clone.absolute));
	}

	[Fact]
	public void AlphaCollectorFadesEveryRendererBelowIt()
	{
		// The alpha reaches the object's own renderer and a grandchild's.
		GameObject spot = Add(null, "Spot", typeof(AlphaCollector), typeof(Renderer));
		GameObject mark = Add(Add(spot, "Marks"), "Mark", typeof(Renderer));
		spot.GetComponent<AlphaCollector>().alpha = 0.5f;
		Assert.Equal(new[] { 0.5f, 0.5f }, new[] { spot, mark }.Select(o => o.GetComponent<Renderer>().material.color.a));
	}

	[Fact]
	public void AmbientLightSetsTheAmbientColour()
	{
		GameObject scene = Root();
		Add(scene, "Light", typeof(AmbientLight)).GetComponent<AmbientLight>().ambient = new Color(0.2f, 0.3f, 0.4f);
		scene.SetActive(true);
		Assert.Equal(0.3f, RenderSettings.ambientSkyColor.g);
	}

	[Fact]
	public void PoliceContainerListsPoliceCarsAndReactivatesItsChildren()
	{
		GameObject scene = Root();
		PoliceCarContainer container = Add(scene, "Police", typeof(PoliceCarContainer)).GetComponent<PoliceCarContainer>();
		// The plain "Sign" child is left out of the list because it has no PoliceCar.
		GameObject[] cars = { Add(container.gameObject, "A", typeof(PoliceCar)), Add(container.gameObject, "Sign"), Add(container.gameObject, "B", typeof(PoliceCar)) };
		scene.SetActive(true);
		Assert.Equal(new[] { cars[0].transform, cars[2].transform }, container.policeCars);

		// Reactivating the container switches every child back on, including one that is not a
		// police car.
		cars[0].SetActive(false);
		cars[1].SetActive(false);
		container.gameObject.SetActive(false);
		container.gameObject.SetActive(true);
		Assert.All(cars, car => Assert.True(car.activeSelf));
	}
}
