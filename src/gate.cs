/*
 * Raises or lowers this object between y = 5 and y = 0 each frame, following one of four colour
 * flags read by name from the gatemain component on main. gc picks both the flag and its sense:
 * even codes 2, 4, 6 and 8 go up to 5 when red, green, blue or yellow is true, while odd codes 3,
 * 5, 7 and 9 do the opposite. A matching even and odd pair therefore swap places whenever that
 * flag flips. Only y is rewritten; x and z are kept, and any other gc leaves the position
 * untouched.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class gate : MonoBehaviour
{
	/// <summary>
	/// Selects the flag and its sense; a value outside 2 to 9 makes Update do nothing.
	/// </summary>
	public int gc;

	/// <summary>
	/// Must carry a gatemain component, which Update looks up by name and reads at run time every
	/// frame while on is set.
	/// </summary>
	public Transform main;

	private bool red;

	private bool green;

	private bool blue;

	private bool yellow;

	/// <summary>
	/// Clearing this freezes the gate at its current height; the constructor starts it as true.
	/// </summary>
	public bool on;

	public gate()
	{
		on = true;
	}

	public virtual void Update()
	{
		if (on)
		{
			if (gc == 2)
			{
				// The private flag fields only hold the value read in this frame; the gatemain
				// component stays the single source of each colour.
				red = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(main.GetComponent("gatemain"), "red"));
				if (red)
				{
					transform.position = new Vector3(transform.position.x, 5, transform.position.z);
				}
				else
				{
					transform.position = new Vector3(transform.position.x, 0, transform.position.z);
				}
			}
			else
			{
				if (gc == 3)
				{
					red = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(main.GetComponent("gatemain"), "red"));
					if (red)
					{
						// Example: with red true, a gc 2 gate sits at y 5 while this gc 3 gate
						// drops to 0, and a switch press reverses both.
						transform.position = new Vector3(transform.position.x, 0, transform.position.z);
					}
					else
					{
						transform.position = new Vector3(transform.position.x, 5, transform.position.z);
					}
				}
				else
				{
					if (gc == 4)
					{
						green = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(main.GetComponent("gatemain"), "green"));
						if (green)
						{
							transform.position = new Vector3(transform.position.x, 5, transform.position.z);
						}
						else
						{
							transform.position = new Vector3(transform.position.x, 0, transform.position.z);
						}
					}
					else
					{
						if (gc == 5)
						{
							green = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(main.GetComponent("gatemain"), "green"));
							if (green)
							{
								transform.position = new Vector3(transform.position.x, 0, transform.position.z);
							}
							else
							{
								transform.position = new Vector3(transform.position.x, 5, transform.position.z);
							}
						}
						else
						{
							if (gc == 6)
							{
								blue = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(main.GetComponent("gatemain"), "blue"));
								if (blue)
								{
									transform.position = new Vector3(transform.position.x, 5, transform.position.z);
								}
								else
								{
									transform.position = new Vector3(transform.position.x, 0, transform.position.z);
								}
							}
							else
							{
								if (gc == 7)
								{
									blue = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(main.GetComponent("gatemain"), "blue"));
									if (blue)
									{
										transform.position = new Vector3(transform.position.x, 0, transform.position.z);
									}
									else
									{
										transform.position = new Vector3(transform.position.x, 5, transform.position.z);
									}
								}
								else
								{
									if (gc == 8)
									{
										yellow = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(main.GetComponent("gatemain"), "yellow"));
										if (yellow)
										{
											transform.position = new Vector3(transform.position.x, 5, transform.position.z);
										}
										else
										{
											transform.position = new Vector3(transform.position.x, 0, transform.position.z);
										}
									}
									else
									{
										if (gc == 9)
										{
											yellow = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(main.GetComponent("gatemain"), "yellow"));
											if (yellow)
											{
												transform.position = new Vector3(transform.position.x, 0, transform.position.z);
											}
											else
											{
												transform.position = new Vector3(transform.position.x, 5, transform.position.z);
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
