/*
 * Serializable data for one author: name, genre, fame, contract fee, level, book counts and sales,
 * writing status, and a Book list that starts empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
 

[Serializable]
public class Author
{
    public string Name;
    public string genreStr;
    public BookGenre genre;
    public int Fame;
    public int mania = 0;
    public int contractFee;
    public bool foreigner = false;
    public int level = 1;
    public int workbookNum;
    public int nextBookNum = 1;
    public int bookSales=0;
    public List<Book> bookList = new List<Book>();
    public Book nextBook;
    public int writingTerm;
    public bool nowWriting = false;
    public int writingDay;

}
