/*
 * Holds the current level index as a shared static value, starting at zero.
 */
using UnityEngine;

public class MyGameConstants{
    public static int currentLevel = 0;
}
