/*
 * Serializable Int32 enum for how a page changes: no change, up-down or left-right.
 */
using System;

[Serializable()]
public enum NL2DPageChangeType : System.Int32{
		    NONE = 0,	
		    UPDOWN = 1,
		    LEFTRIGHT = 2
};
