using System;

/// <summary>
/// Shows the property in the inspector of the balance assets; read by an editor script only.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class ExposePropertyAttribute : Attribute { }
