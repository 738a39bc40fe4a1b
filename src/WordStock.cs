/*
 * Declares s_iap as a WordStock subclass with no members of its own.
 */
using UnityEngine;

public class s_iap : WordStock
{

}
