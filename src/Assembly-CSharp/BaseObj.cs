/*
 * Subclasses MSBaseObject without adding any members.
 */
using UnityEngine;

public class BaseObj : MSBaseObject
{

}
