/*
 * Byte-backed flags with no value 1: None is 0, Library is 2.
 */
using System;
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	[Flags]
	public enum MaterialControlButtonMode : byte
	{
		None = 0,
		Library = 2
	}
}
