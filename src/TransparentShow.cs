/*
 * Toggles a model between its normal look and a see-through view. Transparentmothd flips the
 * shared flag s and shows or hides a slider, the objects in Light and the named button's highlight
 * colour. It also enables or disables Highlighter and PartNameShow components and rewrites shader
 * values, keywords and render queue on the MeshRenderer materials under this object. Update then
 * writes the slider value into material alpha every frame. Awake must find the slider before Start
 * deactivates it.
 */
using System.Collections.Generic;
using HighlightingSystem;
using UnityEngine;
using UnityEngine.UI;

public class TransparentShow : MonoBehaviour
{
	/// <summary>
	/// Start fills this with this transform and all its descendants; the material loops skip
	/// entries without a MeshRenderer and those whose name has the excluded prefix.
	/// </summary>
	public Transform[] Transparentgme;

	/// <summary>
	/// Holds direct children whose names start with the matched prefix; they are hidden in Start
	/// and shown only in transparent mode.
	/// </summary>
	public List<Transform> Light;

	/// <summary>
	/// This field is static, so every TransparentShow instance shares one toggle state, and Start
	/// resets it to false.
	/// </summary>
	public static bool s;

	private GameObject _slider;

	private float value;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Awake()
	{
		// The slider is looked up here because GameObject.Find only returns active objects and
		// Start deactivates it.
		_slider = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3090));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Start()
	{
		s = false;
		_slider.SetActive(false);
		Transparentgme = GetComponentsInChildren<Transform>();
		foreach (Transform child in base.transform)
		{
			if (child.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3106)))
			{
				Light.Add(child);
				child.gameObject.SetActive(false);
			}
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void Transparentmothd()
	{
		// Each toggle resets the slider to 1, so the next Update sets alpha to 0.5.
		_slider.GetComponent<Slider>().value = 1f;
		if (!s)
		{
			_slider.SetActive(true);
			foreach (Transform light in Light)
			{
				light.gameObject.SetActive(true);
			}
			if (base.gameObject.GetComponent<PartNameShow>() != null)
			{
				base.gameObject.GetComponent<PartNameShow>().enabled = false;
			}
			Transform[] parts = Transparentgme;
			for (int index = 0; index < parts.Length; index++)
			{
				Transform part = parts[index];
				if (part.GetComponent<Highlighter>() != null)
				{
					part.GetComponent<Highlighter>().enabled = false;
				}
			}
			for (int index = 0; index < Transparentgme.Length; index++)
			{
				if (Transparentgme[index].GetComponent<MeshRenderer>() == null || Transparentgme[index].name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3116)))
				{
					continue;
				}
				Material[] materials = Transparentgme[index].GetComponent<MeshRenderer>().materials;
				for (int j = 0; j < materials.Length; j++)
				{
					Material material = materials[j];
					material.SetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3122), 2f);
					material.SetInt(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2646), 5);
					material.SetInt(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2668), 10);
					material.SetInt(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2704), 0);
					material.DisableKeyword(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3136));
					material.EnableKeyword(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3166));
					material.DisableKeyword(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3198));
					// Draws in the transparent queue, after opaque and skybox; the else branch restores 2000.
					material.renderQueue = 3000;
					// Alpha 0 here is overwritten by the next Update with the slider value times
					// 0.5.
					material.color = new Color(material.color.r, material.color.g, material.color.b, 0f);
				}
			}
			// ColorBlock is a struct, so it is copied, changed and assigned back before the button
			// takes the new normal colour.
			ColorBlock colors = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3242)).GetComponent<Button>().colors;
			colors.normalColor = new Color(0.94509804f, 0.56078434f, 0.21568628f, 1f);
			GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3242)).GetComponent<Button>().colors = colors;
			s = true;
		}
		else
		{
			_slider.SetActive(false);
			foreach (Transform light in Light)
			{
				light.gameObject.SetActive(false);
			}
			if (base.gameObject.GetComponent<PartNameShow>() != null)
			{
				base.gameObject.GetComponent<PartNameShow>().enabled = true;
			}
			Transform[] parts = Transparentgme;
			for (int index = 0; index < parts.Length; index++)
			{
				Transform part = parts[index];
				if (part.GetComponent<Highlighter>() != null)
				{
					part.gameObject.GetComponent<Highlighter>().enabled = true;
				}
			}
			for (int index = 0; index < Transparentgme.Length; index++)
			{
				if (Transparentgme[index].GetComponent<MeshRenderer>() == null || Transparentgme[index].name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3116)))
				{
					continue;
				}
				Material[] materials = Transparentgme[index].GetComponent<MeshRenderer>().materials;
				for (int j = 0; j < materials.Length; j++)
				{
					Material material = materials[j];
					material.SetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3122), 0f);
					material.SetInt(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2646), 1);
					material.SetInt(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2668), 0);
					material.SetInt(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2704), 1);
					material.DisableKeyword(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3136));
					material.DisableKeyword(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3166));
					material.DisableKeyword(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3198));
					// Restores the opaque geometry queue, while the shader values above undo those
					// set in the transparent branch.
					material.renderQueue = 2000;
				}
			}
			ColorBlock colors = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3242)).GetComponent<Button>().colors;
			colors.normalColor = new Color(1f, 1f, 1f, 1f);
			GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3242)).GetComponent<Button>().colors = colors;
			s = false;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Update()
	{
		// Without the slider, value keeps its last reading.
		if (_slider != null)
		{
			value = _slider.GetComponent<Slider>().value;
		}
		// This runs in both modes, so materials keep alpha equal to half the slider value; a
		// slider at 0.6 gives alpha 0.3.
		for (int index = 0; index < Transparentgme.Length; index++)
		{
			if (Transparentgme[index].GetComponent<MeshRenderer>() == null || Transparentgme[index].name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3116)))
			{
				continue;
			}
			Material[] materials = Transparentgme[index].GetComponent<MeshRenderer>().materials;
			for (int j = 0; j < materials.Length; j++)
			{
				Material material = materials[j];
				material.color = new Color(material.color.r, material.color.g, material.color.b, value * 0.5f);
			}
		}
	}
}
