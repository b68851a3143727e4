/*
 * Unserialized data for one bookstore: name, fame, type, scale, stock figures and a Book list.
 */
using UnityEngine;
using System.Collections.Generic;

public class BookStoreClass
{
    public string Name;
    public int Fame;
    public string type;
    public int scale;
    public int reOrderPoint;
    public int allStock;
    public List<Book> bookList = new List<Book>();
}
