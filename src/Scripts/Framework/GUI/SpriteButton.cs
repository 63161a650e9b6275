using UnityEngine;

[RequireComponent(typeof(tk2dSprite))]
public class SpriteButton : Button
{
	public string up;
	public string down;

	private tk2dSprite _sprite;
	private bool _hasSpriteIds;
	private int _upId;
	private int _downId;

	public void UpdateSpriteIds()
	{
		_sprite = GetComponent<tk2dSprite>();
		_upId = string.IsNullOrEmpty(up) ? -1 : _sprite.GetSpriteIdByName(up);
		_downId = string.IsNullOrEmpty(down) ? -1 : _sprite.GetSpriteIdByName(down);
		_hasSpriteIds = true;
		_UpdateVisualFeedback();
	}

	protected override void SetVisualFeedback(Feedback feedback)
	{
		if (!_hasSpriteIds)
		{
			UpdateSpriteIds();
			return;
		}
		if (_sprite == null) return;
		int spriteId = feedback == Feedback.Down ? _downId : _upId;
		if (spriteId >= 0)
		{
			_sprite.spriteId = spriteId;
		}
		_sprite.color = feedback == Feedback.Disabled ? new Color(1f, 1f, 1f, 0.5f) : Color.white;
	}
}
