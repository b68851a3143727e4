using UnityEngine;

public class BookStore : MonoBehaviour {
    /// <summary>
    /// The store object is created with the component and StoreSet runs on its Start.
    /// </summary>
    BookStoreClass totalStore = new BookStoreClass();

    // Use this for initialization
    void Start () {
        StoreSet();
    }

    void StoreSet()
    {
    }

	// Update is called once per frame
	void Update () {
	
	}

    void BookDemand()
    {
    }

    public void Order()
    {

    }
}
