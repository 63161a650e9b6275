using UnityEngine;

public class Widget : MonoBehaviour
{
	public enum ComponentMask
	{
		All,
		AllButCamera,
		AllButRendererCamera,
		Renderer,
		SpriteButton
	}

	public static void InitializeTk2dSpriteStretchers(Camera guiCamera)
	{
	}

	public static void InitializePointableWidgets(Camera guiCamera)
	{
		foreach (PointableWidget widget in FindObjectsOfType<PointableWidget>())
		{
			widget.guiCamera = guiCamera;
		}
	}

	public static void InitializeScreenEdgeLayouts(Camera guiCamera)
	{
		foreach (ScreenEdgeLayout layout in FindObjectsOfType<ScreenEdgeLayout>())
		{
			layout.GUICamera = guiCamera;
			layout.Layout();
		}
	}

	public static void SetEnabledBranchAll(Transform root, bool enabled)
	{
		SetEnabledBranch(root, ComponentMask.All, enabled);
	}

	public static void SetEnabledBranch(Transform root, ComponentMask mask, bool enabled)
	{
		foreach (Component component in root.GetComponentsInChildren<Component>(true))
		{
			if (mask == ComponentMask.SpriteButton)
			{
				if (component is SpriteButton) ((SpriteButton)component).enabled = enabled;
			}
			else if (component is Renderer)
			{
				if (mask != ComponentMask.AllButRendererCamera) ((Renderer)component).enabled = enabled;
			}
			else if (mask == ComponentMask.Renderer)
			{
			}
			else if (component is Collider)
			{
				((Collider)component).enabled = enabled;
			}
			else if (component is Camera)
			{
				if (mask == ComponentMask.All) ((Camera)component).enabled = enabled;
			}
			else if (component is Widget)
			{
				((Widget)component).enabled = enabled;
			}
		}
	}
}
