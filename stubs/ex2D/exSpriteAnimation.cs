// Stand-in for the ex2D plug-in: sprite animation plays its clips over time and sets the exSprite's frame.
using System;
using System.Collections.Generic;
using UnityEngine;

// One playing of a clip: Play gives a fresh state with the clip's wrap mode and speed 1.
public class exSpriteAnimState
{
	public exSpriteAnimClip clip;
	public string name;
	public float speed = 1f;
	public WrapMode wrapMode;
	public float time;
	public int frame;

	public exSpriteAnimState(exSpriteAnimClip clip)
	{
		this.clip = clip;
		name = clip.name;
		wrapMode = clip.wrapMode;
	}
}

public class exSpriteAnimation : MonoBehaviour
{
	// Played at Start unless a call came first; GetCurrentAnimation returns it before any Play.
	public exSpriteAnimClip defaultAnimation;
	public List<exSpriteAnimClip> animations = new List<exSpriteAnimClip>();

	exSpriteAnimState current;
	bool playing;
	bool called;

	void Start()
	{
		if (!called && defaultAnimation != null) {
			if (current == null) {
				Select(defaultAnimation, 0);
			}
			playing = true;
		}
	}

	void Update()
	{
		if (!playing || current == null) {
			return;
		}
		float length = current.clip.length;
		current.time += Time.deltaTime * current.speed;
		if (current.wrapMode == WrapMode.Loop && length > 0f) {
			current.time = ((current.time % length) + length) % length;
		} else if (current.time >= length || current.time < 0f) {
			current.time = Math.Max(0f, Math.Min(current.time, length));
			playing = false;
		}
		ShowFrame(current.clip.FrameAt(current.time));
	}

	public void AddAnimation(exSpriteAnimClip clip)
	{
		if (!animations.Contains(clip)) {
			animations.Add(clip);
		}
	}

	public void Play(string name)
	{
		Play(name, 0);
	}

	// Plays the named clip from a frame; an unknown name changes nothing.
	public void Play(string name, int frame)
	{
		called = true;
		exSpriteAnimClip clip = Find(name);
		if (clip != null) {
			Select(clip, frame);
			playing = true;
		}
	}

	public void Stop()
	{
		called = true;
		playing = false;
	}

	// Shows a frame of the named clip without playing it.
	public void SetFrame(string name, int frame)
	{
		called = true;
		exSpriteAnimClip clip = Find(name);
		if (clip != null) {
			Select(clip, frame);
			playing = false;
		}
	}

	public bool IsPlaying(string name)
	{
		return playing && current != null && current.name == name;
	}

	public exSpriteAnimState GetCurrentAnimation()
	{
		if (current == null && defaultAnimation != null) {
			Select(defaultAnimation, 0);
		}
		return current;
	}

	exSpriteAnimClip Find(string name)
	{
		foreach (exSpriteAnimClip clip in animations) {
			if (clip != null && clip.name == name) {
				return clip;
			}
		}
		if (defaultAnimation != null && defaultAnimation.name == name) {
			return defaultAnimation;
		}
		return null;
	}

	void Select(exSpriteAnimClip clip, int frame)
	{
		current = new exSpriteAnimState(clip);
		current.time = clip.FrameTime(frame);
		ShowFrame(clip.FrameAt(current.time));
	}

	void ShowFrame(int frame)
	{
		current.frame = frame;
		if (frame < 0) {
			return;
		}
		exSpriteAnimClip.FrameInfo info = current.clip.frameInfos[frame];
		exSprite sprite = GetComponent<exSprite>();
		if (sprite != null && info.atlas != null) {
			sprite.SetSprite(info.atlas, info.index, sprite.useTextureOffset);
		}
	}
}
