// Stand-in for the Android Native plug-in: AndroidNativeUtility (package check result event) and AN_PackageCheckResult.
using System;
using UnityEngine;

public class AN_PackageCheckResult
{
	public string packageName;
	public bool IsSucceeded;
}

public class AndroidNativeUtility
{
	private static AndroidNativeUtility _instance;

	public Action<AN_PackageCheckResult> OnPackageCheckResult = delegate {};

	static AndroidNativeUtility()
	{
		Host.Resetting += () => _instance = null;
	}

	public static AndroidNativeUtility instance {
		get {
			if(_instance == null) {
				_instance = new AndroidNativeUtility();
			}
			return _instance;
		}
	}
}
