/*
 * Declares a bool-returning callback type taking an IF_ACTION and an integer value.
 */
using UnityEngine;

public delegate bool ClickDelegate(IF_ACTION action, int value);
