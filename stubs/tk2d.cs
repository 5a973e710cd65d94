// Stand-in for 2D Toolkit (tk2d), a paid asset: only the members the game calls. Sprites keep the name
// and collection they were set to; a UI item fires its events when the host calls Press and Release.
using System;
using UnityEngine;

public class tk2dSpriteCollectionData : UnityEngine.Object
{
}

public class tk2dBaseSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;
	public string spriteName;
	public Color color = Color.white;

	public void SetSprite(string name) => spriteName = name;

	public void SetSprite(tk2dSpriteCollectionData collection, string name)
	{
		Collection = collection;
		spriteName = name;
	}
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions;
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
	public Color color = Color.white;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool Playing { get; private set; }
	public void Play() => Playing = true;
	public void Stop() => Playing = false;
}

public class tk2dUIManager
{
	public static tk2dUIManager Instance { get; } = new tk2dUIManager();
	public bool InputEnabled = true;
}

public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;
	public event Action<tk2dUIItem> OnDownUIItem;
	public event Action<tk2dUIItem> OnUpUIItem;
	public event Action<tk2dUIItem> OnClickUIItem;

	public void Press()
	{
		if (tk2dUIManager.Instance.InputEnabled && OnDownUIItem != null)
			OnDownUIItem(this);
	}

	public void Release()
	{
		if (!tk2dUIManager.Instance.InputEnabled)
			return;
		if (OnUpUIItem != null)
			OnUpUIItem(this);
		if (OnClickUIItem != null)
			OnClickUIItem(this);
	}
}
