/*
 * Declares an empty LogUtil class with no members.
 */
using UnityEngine;

public class LogUtil
{
}
