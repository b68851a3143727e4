/*
 * Pairs a Book with a day, a howmany count and a removed flag.
 */
using UnityEngine;

public class producingB
{
    public Book book = new Book();
    public int day;
    public int howmany;
    public bool removed = false; 
}
