using UnityEngine;

[RequireComponent(typeof(MessageBox))]
public class FacebookBox : MonoBehaviour
{
	public string error
	{
		set { GetComponent<MessageBox>().text = value; }
	}
}
