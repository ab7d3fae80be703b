/*
 * Loads a saved electrics scene from a binary file and rebuilds it in the running Unity scene.
 * LoadFromFileKernel first checks the file name; if the check fails it shows a message and wires a
 * button that opens the file-select panel. Otherwise it reads global settings and the scene
 * description, then one record per object, spawning prefabs and copying each record into the
 * newest Lab3D.labObjs entry. After the program section it relinks all objects and restores the
 * camera. Global state is written all through Lab3D, and Lab3D.isLoading is set for the duration
 * of the rebuild.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using System.Runtime.CompilerServices;

public partial class RunElectrics_S : MonoBehaviour
{
	/// <summary>
	/// Returns true when the rebuild finishes and false when validation fails or an exception is
	/// caught. If the version is above 3 it shows a message, reads nothing else from the file, and
	/// still runs the relink and camera steps before returning true.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool LoadFromFileKernel(string fileName)
	{
		// File.Exists is checked first, so an empty or missing name fails without reaching the
		// extension test. The extension is compared against the lower-cased name.
		if (!File.Exists(fileName) || fileName == "" || !fileName.ToLower().EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2450)))
		{
			Lab3D.ShowMessageBox(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(5866), vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(63484), 0, null);
			// The listener is added only when the named object exists; clicking its child button
			// later opens the file-select panel.
			GameObject gameObject7 = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51232));
			if (!(gameObject7 == null))
			{
				gameObject7.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(20966)).GetComponent<Button>().onClick.AddListener(delegate
				{
					Canvas_S canvas = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(14562)).GetComponent<Canvas_S>();
					canvas.panelForm_FileSelect_Scene_S.GetComponent<FileSelect_Scene_S>().sDefaultResourceType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47788);
					// An iPlayStation of 1 picks vPanelFormPosition; 0 and every other value pick
					// vPanelFormPositionWeiBot. The value read is the one current at click time,
					// which a later load can change.
					canvas.panelForm_FileSelect_Scene_S.transform.localPosition = Lab3D.iPlayStation switch
					{
						1 => canvas.vPanelFormPosition, 
						0 => canvas.vPanelFormPositionWeiBot, 
						_ => canvas.vPanelFormPositionWeiBot, 
					};
					canvas.panelForm_FileSelect_Scene_S.SetActive(true);
				});
			}
			return false;
		}
		try
		{
			// gme_CanvasMain is the parent and scale reference for the 2D objects below. A null
			// result is only logged, so a later use of it throws into the catch, which returns
			// false.
			gme_CanvasMain = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3984));
			if (gme_CanvasMain == null)
			{
				UnityEngine.Debug.LogError(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(61890));
			}
			// The loading flag stays set for the whole rebuild and is cleared on the success
			// path and when an exception is caught.
			Lab3D.isLoading = true;
			// ClearAll(1) runs before the file is opened, so objects read below are appended to
			// whatever state it leaves in Lab3D.labObjs.
			ClearAll(1);
			FileStream fileStream = new FileStream(fileName, FileMode.Open);
			BinaryReader binaryReader = new BinaryReader(fileStream);
			// The leading string is read only to advance the stream past it.
			binaryReader.ReadString();
			int objNameNO = 0;
			// Every read below must follow the writer's order exactly, because BinaryReader has no
			// field markers.
			int fileVersion = binaryReader.ReadInt32();
			Lab3D.strNowFileVersion = fileVersion.ToString();
			if (fileVersion <= 3)
			{
				// The saved canvas scale is kept as the divisor that converts saved 2D positions
				// to the current canvas.
				float scaleX = binaryReader.ReadSingle();
				float scaleY = binaryReader.ReadSingle();
				float scaleZ = binaryReader.ReadSingle();
				Lab3D.canvasMain_Scale = new Vector3(scaleX, scaleY, scaleZ);
				// Both sizes are read to keep the stream aligned, then fixed at 960 by 540
				// whatever the file holds.
				Lab3D.canvasMain_Width = binaryReader.ReadSingle();
				Lab3D.canvasMain_Height = binaryReader.ReadSingle();
				Lab3D.canvasMain_Width = 960f;
				Lab3D.canvasMain_Height = 540f;
				ElectricsCommon.Load(binaryReader);
				Lab3D.currentSceneName = binaryReader.ReadString();
				Lab3D.currentSceneTitleName = binaryReader.ReadString();
				Lab3D.currentSceneNotesName = binaryReader.ReadString();
				Lab3D.currentSceneType = binaryReader.ReadString();
				Lab3D.fTimeScale = binaryReader.ReadSingle();
				// The saved time scale takes effect on the engine immediately, not after loading
				// ends.
				Time.timeScale = Lab3D.fTimeScale;
				Lab3D.standardAP = binaryReader.ReadSingle();
				Lab3D.standardT = binaryReader.ReadSingle();
				Lab3D.standardV = binaryReader.ReadSingle();
				Lab3D.standardR = binaryReader.ReadSingle();
				Lab3D.environmentT = binaryReader.ReadSingle();
				Lab3D.environmentQiTi = binaryReader.ReadString();
				Lab3D.strNumberRule = binaryReader.ReadString();
				// This overwrites the play-station mode that the panel-position switch above
				// reads.
				Lab3D.iPlayStation = binaryReader.ReadInt32();
				Lab3D.iEditStation = binaryReader.ReadInt32();
				// labScene holds the camera settings that are applied once loading succeeds.
				Lab3D.labScene.Load(binaryReader);
				// The name counter is kept local and written to Lab3D.ObjNameNO only after both
				// streams close, so an exception leaves the old counter in place.
				objNameNO = binaryReader.ReadInt32();
				int objectCount = binaryReader.ReadInt32();
				for (int i = 0; i < objectCount; i++)
				{
					string typeName = binaryReader.ReadString();
					if (typeName == "LabObject")
					{
						LabObject labObject = new LabObject();
						labObject.Load(binaryReader);
						if (labObject.prefabName != "")
						{
							// Only names with one of these prefixes are rescaled. For example,
							// saved x 100 with saved scale 0.5 and canvas scale 1 gives 100 / 0.5
							// × 1 = 200.
							if (labObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(63572)) || labObject.name.StartsWith("LabObjectTable") || labObject.name.StartsWith("LabObjectCurve"))
							{
								labObject.position0 = new Vector3(labObject.position0.x / Lab3D.canvasMain_Scale.x * gme_CanvasMain.transform.localScale.x, labObject.position0.y / Lab3D.canvasMain_Scale.y * gme_CanvasMain.transform.localScale.y, labObject.position0.z / Lab3D.canvasMain_Scale.z * gme_CanvasMain.transform.localScale.z);
							}
							// The cast yields null if the loaded resource is not a GameObject, and
							// the next uses of it would then throw into the catch.
							GameObject instance = UnityEngine.Object.Instantiate(Resources.Load(labObject.prefabName), labObject.position0, Quaternion.identity) as GameObject;
							if (labObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10672)))
							{
								instance.transform.SetParent(gme_CanvasMain.transform);
							}
							// Rotate starts from the identity rotation given to Instantiate, so
							// the result equals eulerAngles0.
							instance.transform.Rotate(labObject.eulerAngles0);
							instance.transform.localScale = labObject.scale0;
							// The saved data is copied into the last entry of Lab3D.labObjs, which
							// the code takes to be the entry for the instance just created.
							Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObject);
							instance.name = labObject.name;
						}
						else
						{
							// A record without a prefab has no scene instance and is stored as it
							// is.
							Lab3D.labObjs.Add(labObject);
						}
					}
					else if (typeName == "LabObjectTable")
					{
						LabObjectTable labObjectTable = new LabObjectTable();
						labObjectTable.Load(binaryReader);
						if (labObjectTable.prefabName != "")
						{
							// Table positions are used as saved, without the canvas-scale
							// conversion applied to the 2D types.
							GameObject tableInstance = UnityEngine.Object.Instantiate(Resources.Load(labObjectTable.prefabName), labObjectTable.position0, Quaternion.identity) as GameObject;
							tableInstance.transform.SetParent(gme_CanvasMain.transform);
							// The scale is the same ratio on all three axes, for example base 1
							// over scale 2 gives 0.5.
							tableInstance.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
							Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObjectTable);
							tableInstance.name = labObjectTable.name;
							// Position and angles are set again after parenting and scaling, so
							// the saved world pose holds.
							tableInstance.transform.position = labObjectTable.position0;
							tableInstance.transform.eulerAngles = labObjectTable.eulerAngles0;
							// The RectTransform size comes from the saved width and height.
							tableInstance.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjectTable.fWidth, labObjectTable.fHeight);
						}
					}
					else if (typeName == "LabObjectCurve")
					{
						LabObjectCurve labObjectCurve = new LabObjectCurve();
						labObjectCurve.Load(binaryReader);
						if (labObjectCurve.prefabName != "")
						{
							Debug.Log(labObjectCurve.prefabName);
							GameObject curveInstance = UnityEngine.Object.Instantiate(Resources.Load(labObjectCurve.prefabName), labObjectCurve.position0, Quaternion.identity) as GameObject;
							curveInstance.transform.SetParent(gme_CanvasMain.transform);
							// Curves are scaled exactly like tables, by PanelFormScaleBase /
							// PanelFormScale.
							curveInstance.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
							Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObjectCurve);
							curveInstance.name = labObjectCurve.name;
							curveInstance.transform.position = labObjectCurve.position0;
							curveInstance.transform.eulerAngles = labObjectCurve.eulerAngles0;
							curveInstance.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjectCurve.fWidth, labObjectCurve.fHeight);
						}
					}
					else if (typeName == "LabObject2DSlider")
					{
						LabObject2DSlider labObject2DSlider = new LabObject2DSlider();
						labObject2DSlider.Load(binaryReader);
						labObject2DSlider.position0 = new Vector3(labObject2DSlider.position0.x / Lab3D.canvasMain_Scale.x * gme_CanvasMain.transform.localScale.x, labObject2DSlider.position0.y / Lab3D.canvasMain_Scale.y * gme_CanvasMain.transform.localScale.y, labObject2DSlider.position0.z / Lab3D.canvasMain_Scale.z * gme_CanvasMain.transform.localScale.z);
						// Unlike LabObject, this type and the three below are instantiated without
						// checking prefabName.
						GameObject sliderInstance = UnityEngine.Object.Instantiate(Resources.Load(labObject2DSlider.prefabName), labObject2DSlider.position0, Quaternion.identity) as GameObject;
						sliderInstance.transform.SetParent(gme_CanvasMain.transform);
						sliderInstance.transform.Rotate(labObject2DSlider.eulerAngles0);
						sliderInstance.transform.localScale = labObject2DSlider.scale0;
						Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObject2DSlider);
						sliderInstance.name = labObject2DSlider.name;
					}
					else if (typeName == "LabObject2DRawImage")
					{
						LabObject2DRawImage labObject2DRawImage = new LabObject2DRawImage();
						labObject2DRawImage.Load(binaryReader);
						labObject2DRawImage.position0 = new Vector3(labObject2DRawImage.position0.x / Lab3D.canvasMain_Scale.x * gme_CanvasMain.transform.localScale.x, labObject2DRawImage.position0.y / Lab3D.canvasMain_Scale.y * gme_CanvasMain.transform.localScale.y, labObject2DRawImage.position0.z / Lab3D.canvasMain_Scale.z * gme_CanvasMain.transform.localScale.z);
						GameObject rawImageInstance = UnityEngine.Object.Instantiate(Resources.Load(labObject2DRawImage.prefabName), labObject2DRawImage.position0, Quaternion.identity) as GameObject;
						rawImageInstance.transform.SetParent(gme_CanvasMain.transform);
						rawImageInstance.transform.Rotate(labObject2DRawImage.eulerAngles0);
						rawImageInstance.transform.localScale = labObject2DRawImage.scale0;
						Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObject2DRawImage);
						rawImageInstance.name = labObject2DRawImage.name;
					}
					else if (typeName == "LabObject2DVisualData")
					{
						LabObject2DVisualData labObject2DVisualData = new LabObject2DVisualData();
						labObject2DVisualData.Load(binaryReader);
						labObject2DVisualData.position0 = new Vector3(labObject2DVisualData.position0.x / Lab3D.canvasMain_Scale.x * gme_CanvasMain.transform.localScale.x, labObject2DVisualData.position0.y / Lab3D.canvasMain_Scale.y * gme_CanvasMain.transform.localScale.y, labObject2DVisualData.position0.z / Lab3D.canvasMain_Scale.z * gme_CanvasMain.transform.localScale.z);
						GameObject visualDataInstance = UnityEngine.Object.Instantiate(Resources.Load(labObject2DVisualData.prefabName), labObject2DVisualData.position0, Quaternion.identity) as GameObject;
						visualDataInstance.transform.SetParent(gme_CanvasMain.transform);
						visualDataInstance.transform.Rotate(labObject2DVisualData.eulerAngles0);
						visualDataInstance.transform.localScale = labObject2DVisualData.scale0;
						Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObject2DVisualData);
						visualDataInstance.name = labObject2DVisualData.name;
					}
					else if (typeName == "LabObjectDianLuTu")
					{
						LabObjectDianLuTu labObjectDianLuTu = new LabObjectDianLuTu();
						labObjectDianLuTu.Load(binaryReader);
						labObjectDianLuTu.position0 = new Vector3(labObjectDianLuTu.position0.x / Lab3D.canvasMain_Scale.x * gme_CanvasMain.transform.localScale.x, labObjectDianLuTu.position0.y / Lab3D.canvasMain_Scale.y * gme_CanvasMain.transform.localScale.y, labObjectDianLuTu.position0.z / Lab3D.canvasMain_Scale.z * gme_CanvasMain.transform.localScale.z);
						GameObject dianLuTuInstance = UnityEngine.Object.Instantiate(Resources.Load(labObjectDianLuTu.prefabName), labObjectDianLuTu.position0, Quaternion.identity) as GameObject;
						dianLuTuInstance.transform.SetParent(gme_CanvasMain.transform);
						dianLuTuInstance.transform.Rotate(labObjectDianLuTu.eulerAngles0);
						dianLuTuInstance.transform.localScale = labObjectDianLuTu.scale0;
						Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObjectDianLuTu);
						dianLuTuInstance.name = labObjectDianLuTu.name;
					}
					else
					{
						// An unknown type name is logged and the loop continues with the next
						// record.
						UnityEngine.Debug.LogError(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(63592));
					}
				}
				// The program section comes last in the stream, after every object record.
				LabProgram.Load(binaryReader);
			}
			else
			{
				Lab3D.ShowMessageBox(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(5866), vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(63520), 0, null);
			}
			binaryReader.Close();
			fileStream.Close();
			// The counter reaches Lab3D only after the file has been read without an exception.
			Lab3D.ObjNameNO = objNameNO;
			if (GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1786)) == null)
			{
				UnityEngine.Debug.LogError(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(63630));
			}
			GameObject blackboard = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9898));
			if (blackboard != null)
			{
				// The blackboard is refreshed only if the named object is found.
				blackboard.GetComponent<_PlaneBlackboard_Discovery_S>().Refresh();
			}
			Lab3D.UpdatePlayerAndPlayerControl();
			ElectricsCommon.UpdateJieXianZhus();
			// Links are dropped first and then rebuilt for every object, in list order, after all
			// objects exist.
			Lab3D.RemoveAllLinkeds();
			for (int i = 0; i < Lab3D.labObjs.Count; i++)
			{
				Lab3D.AddLinkTos(Lab3D.labObjs[i]);
				// The link positions are fixed right after each object's links are added.
				Lab3D.FixLinkTosPosition(Lab3D.labObjs[i]);
			}
			GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33128)).GetComponent<Canvas_S>().RefreshButtonTime();
			// The flag is cleared here on success and in the catch on failure.
			Lab3D.isLoading = false;
			// The current file name changes only on the success path.
			Lab3D.strCurrentFileName = fileName;
			Camera.main.backgroundColor = Lab3D.labScene.backGroundColor1;
			Camera.main.orthographic = Lab3D.labScene.orthographic1;
			Camera.main.transform.position = Lab3D.labScene.cameraPosition1;
			Camera.main.transform.LookAt(Lab3D.labScene.lookAtPositionNow1);
			Camera.main.fieldOfView = Lab3D.labScene.fFieldOfView1;
			Camera.main.orthographicSize = Lab3D.labScene.fSize;
			// sType follows the projection that labScene just restored.
			if (Camera.main.orthographic)
			{
				Lab3D.labScene.sType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(62008);
			}
			else
			{
				Lab3D.labScene.sType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(45422);
			}
			return true;
		}
		catch (Exception ex)
		{
			// By this point ClearAll may already have run, so a failure can leave a partly rebuilt
			// scene.
			Lab3D.isLoading = false;
			UnityEngine.Debug.LogException(ex);
			return false;
		}
	}
}
