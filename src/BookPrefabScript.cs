using UnityEngine;

public class BookPrefabScript : MonoBehaviour
{
	public UIScrollList booklist;

	// Use this for initialization
	private void Start()
	{
	
	}
	
	// Update is called once per frame
	private void Update()
	{

	}

	public void SelectedBook()
	{

		// Requires a selected item whose Data is a boxed int.
		SubWindow.Instance ().chosenOwnBook = (int)(booklist.SelectedItem.Data);
	}
}
