/*
 * Builds small GUI scenes by hand, one per test, and checks what the toolkit draws and how its
 * actions change components. Load runs each scene for one frame; Add places components under a
 * container; tests then read GUI.drawn, click points, or call actions by id and run frames until
 * interpolations finish.
 */
using System;
using UnityEngine;
using Xunit;

// The GUI toolkit and its actions, in a scene of their own.
public class GuiTests
{
	/// <summary>
	/// Keeps the last GUIMessage it is given, so a test can see which component sent it and with
	/// what value.
	/// </summary>
	public class Receiver : MonoBehaviour
	{
		public GUIMessage last;

		void HandleMessage(GUIMessage m)
		{
			last = m;
		}
	}

	/// <summary>
	/// Parents the new object under the container's transform when one is given, and anchors the
	/// rect top-left unless a test changes it, as the label does with Center.
	/// </summary>
	private static T Add<T>(string name, GUIContainer container, Rect rect) where T : GUIComponent
	{
		GameObject gameObject = new GameObject(name);
		if (container != null)
			gameObject.transform.parent = container.transform;
		T component = gameObject.AddComponent<T>();
		component.container = container;
		component.rect = rect;
		component.anchor = GUIComponent.AnchorType.TopLeft;
		return component;
	}

	private static void Load(Action build)
	{
		// Reset clears earlier scenes and objects; the one 0.02 s frame after loading puts a drawn
		// frame in GUI.drawn for the test to read.
		Engine.Reset();
		Engine.RegisterScene("test", build);
		Engine.LoadScene("test");
		Engine.RunFrame(0.02f);
	}

	[Fact]
	public void RenderPaintsTheTreeByAnchorContainerSizeZOrderAndTintAndClicksReachTheHandler()
	{
		GUIContainer panel = null;
		GUIButton button = null;
		GUIToggle toggle = null;
		Receiver receiver = null;
		Load(() =>
		{
			panel = Add<GUIContainer>("Panel", null, new Rect(10, 10, 50, 50));
			panel.color = new Color(1, 1, 1, 0.5f);
			GUILabel label = Add<GUILabel>("Label", panel, new Rect(50, 50, 20, 20));
			label.anchor = GUIComponent.AnchorType.Center;
			label.content = new GUIContent("label");
			button = Add<GUIButton>("Button", panel, new Rect(0, 0, 100, 40));
			button.isAspectRatioIndependent = true;
			// With zOrder 0, the button is expected right after the panel's box, before the label
			// that was added earlier.
			button.zOrder = 0;
			button.color = new Color(1, 0, 0, 1);
			toggle = Add<GUIToggle>("Toggle", panel, new Rect(0, 80, 10, 10));
			receiver = new GameObject("Handler").AddComponent<Receiver>();
			button.handler = receiver.gameObject;
			toggle.handler = receiver.gameObject;
			new GameObject("GUI").AddComponent<GUIRender>().panel = panel;
		});
		Assert.Equal(new string[] { "box", "button", "label", "toggle" }, GUI.drawn.ConvertAll(draw => draw.kind));
		// These values read the panel's rect as a percentage of an 800 by 480 screen: 10% and 50%
		// give 80, 48, 400, 240. The aspect-independent button keeps its 100 by 40 pixels at the
		// panel's corner.
		Assert.Equal(new Rect(80, 48, 400, 240), GUI.drawn[0].rect);
		Assert.Equal(new Rect(80, 48, 100, 40), GUI.drawn[1].rect);
		Assert.Equal(new Color(1, 0, 0, 0.5f), GUI.drawn[1].color);
		// For the centered label, 50% of the panel's 400 is 200, plus 80 gives 280, less half its
		// 80 width gives 240; vertically, 120 plus 48 less 24 gives 144.
		Assert.Equal(new Rect(240, 144, 80, 48), GUI.drawn[2].rect);
		Assert.Equal(0.5f, GUI.drawn[2].color.a);
		// (90, 60) lies inside the button's drawn rect, which spans x 80 to 180 and y 48 to 88.
		GUI.Click(new Vector2(90, 60));
		Engine.RunFrame(0.02f);
		Assert.Same(button, receiver.last.replyTo);
		// last is cleared first so that a missing message can be told apart from the earlier one.
		button.isEnable = false;
		receiver.last = null;
		GUI.Click(new Vector2(90, 60));
		Engine.RunFrame(0.02f);
		Assert.Null(receiver.last);
		GUI.Click(GUI.drawn[3].rect.center);
		Engine.RunFrame(0.02f);
		Assert.Same(toggle, receiver.last.replyTo);
		Assert.False((bool)receiver.last.obj);
	}

	[Fact]
	public void EventAnimatorRunsEveryActionById()
	{
		GUIContainer panel = null;
		GUIButton button = null;
		GUITextureClip clip = null;
		AudioSource source = null;
		Texture2D image = new Texture2D(1, 1);
		Load(() =>
		{
			panel = Add<GUIContainer>("Panel", null, new Rect(0, 0, 50, 50));
			panel.content = new GUIContent();
			panel.gameObject.AddComponent<GUIEventAnimator>();
			GameObject gameObject = panel.gameObject;
			gameObject.AddComponent<GUIActionSetVisible>().id = "hide";
			gameObject.GetComponent<GUIActionSetVisible>().visible = false;
			gameObject.AddComponent<GUIActionSetColor>().id = "tint";
			gameObject.GetComponent<GUIActionSetColor>().color = new Color(0, 0, 1, 1);
			gameObject.AddComponent<GUIActionSetPosition>().id = "move";
			gameObject.GetComponent<GUIActionSetPosition>().position = new Vector2(5, 6);
			gameObject.AddComponent<GUIActionSetSize>().id = "size";
			gameObject.GetComponent<GUIActionSetSize>().size = new Vector2(7, 8);
			gameObject.AddComponent<GUISetContainerContentImage>().id = "image";
			gameObject.GetComponent<GUISetContainerContentImage>().texture = image;
			AnimationCurve linear = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1));
			GUIActionInterpolateColor fade = gameObject.AddComponent<GUIActionInterpolateColor>();
			fade.id = "fade";
			fade.normalizedCurve = linear;
			GUIActionInterpolatePosition slide = gameObject.AddComponent<GUIActionInterpolatePosition>();
			slide.id = "slide";
			slide.normalizedCurve = linear;
			slide.toPosition = new Vector2(40, 20);
			GUIActionInterpolateSize grow = gameObject.AddComponent<GUIActionInterpolateSize>();
			grow.id = "grow";
			grow.usePredefinedInterpolationType = true;
			grow.toSize = new Vector2(30, 10);

			button = Add<GUIButton>("Button", panel, new Rect(0, 0, 10, 10));
			button.gameObject.AddComponent<GUIActionSetButtonEnable>().id = "disable";
			button.GetComponent<GUIActionSetButtonEnable>().enable = false;
			clip = Add<GUITextureClip>("Clip", panel, new Rect(0, 0, 10, 10));
			clip.autoPlay = false;
			clip.textures = new Texture2D[] { new Texture2D(1, 1), new Texture2D(1, 1) };
			clip.gameObject.AddComponent<GUIActionPlayTextureClip>().id = "clip";
			clip.gameObject.AddComponent<GUIActionSetTexture>().id = "texture";
			clip.GetComponent<GUIActionSetTexture>().texture = image;
			GameObject sound = new GameObject("Sound");
			sound.transform.parent = panel.transform;
			sound.AddComponent<GUIActionPlaySound>().id = "play";
			// 441000 samples at 44100 Hz make a 10 s clip, longer than the test runs, so only the
			// stop action ends it.
			sound.GetComponent<GUIActionPlaySound>().clip = AudioClip.Create("Sound", 441000, 1, 44100, false);
			sound.AddComponent<GUIActionStopSound>().id = "stop";
			sound.GetComponent<GUIActionStopSound>().fadeOut = 1;
			source = sound.GetComponent<AudioSource>();
		});
		GUIEventAnimator animator = panel.GetComponent<GUIEventAnimator>();
		// The set actions take effect at once, with no frame run; move and size together give the
		// rect (5, 6, 7, 8).
		foreach (string id in new string[] { "hide", "tint", "move", "size", "image", "disable", "texture" })
			animator.CallGUIAction(id);
		Assert.False(panel.isVisible);
		Assert.Equal(new Color(0, 0, 1, 1), panel.color);
		Assert.Equal(new Rect(5, 6, 7, 8), panel.rect);
		Assert.Same(image, panel.content.image);
		Assert.False(button.isEnable);
		Assert.Same(image, clip.texture);
		// With autoPlay off, playing the clip is expected to show its first texture right away.
		animator.CallGUIAction("clip");
		Assert.Same(clip.textures[0], clip.texture);

		animator.CallGUIAction("fade");
		// 25 frames of 0.02 s is half a second, where the linear fade is expected to be halfway,
		// alpha 0.5 to two places.
		for (int i = 0; i < 25; i++)
			Engine.RunFrame(0.02f);
		Assert.Equal(0.5f, panel.color.a, 2);
		animator.CallGUIAction("slide");
		for (int i = 0; i < 60; i++)
			Engine.RunFrame(0.02f);
		Assert.Equal(new Vector2(40, 20), new Vector2(panel.rect.x, panel.rect.y));
		animator.CallGUIAction("grow");
		for (int i = 0; i < 25; i++)
			Engine.RunFrame(0.02f);
		// Half a second in, the width is expected above 25, more than the 18.5 that a linear
		// halfway point from 7 to 30 would give.
		Assert.True(panel.rect.width > 25);
		for (int i = 0; i < 35; i++)
			Engine.RunFrame(0.02f);
		Assert.Equal(new Vector2(30, 10), new Vector2(panel.rect.width, panel.rect.height));

		animator.CallGUIAction("play");
		animator.CallGUIAction("stop");
		// Half a second into the 1 s fade-out, the source still plays at about half volume; at 1.1
		// s it has stopped and its volume is back at 1.
		for (int i = 0; i < 25; i++)
			Engine.RunFrame(0.02f);
		Assert.True(source.isPlaying);
		Assert.Equal(0.5f, source.volume, 1);
		for (int i = 0; i < 30; i++)
			Engine.RunFrame(0.02f);
		Assert.False(source.isPlaying);
		Assert.Equal(1f, source.volume);
	}
}
