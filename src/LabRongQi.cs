/*
 * Turns a liquid volume into a cutting plane that shapes the liquid mesh of a container. HVStep
 * rows pair a dis value in column 0 with a volume in column 1, and Load fills only that table.
 * When the container is upright, DrawLiquid interpolates dis from HVStep. When isQingDao is set,
 * it interpolates dis and a sideways offset from QDStep and derives a tilt angle about
 * qingDaoPoint. In both cases it cuts initMesh into outMesh, so CreatInitMesh must run before
 * DrawLiquid.
 */
using System.IO;
using UnityEngine;

public class LabRongQi 
{
	public float[,] HRStep;
	public int HRCount;
	public float degStep;
	public Mesh initMesh;
	public float[,] HVStep;
	public int HVCount;
	public float[,] QDStep;
	public int QDCount;

	public Vector2 qingDaoPoint;
	
	public float liquidV;
	public Color liquidColor;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void Save(BinaryWriter bw)
	{
		
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void Load(BinaryReader br)
	{
		// The stream holds an Int32 row count, then that many pairs of singles, with column 0 read
		// before column 1.
		HVCount=br.ReadInt32();
		HVStep=new float[HVCount,2];
		for(int i=0;i<HVCount;i++)
		{
			HVStep[i,0]=br.ReadSingle();
			HVStep[i,1]=br.ReadSingle();
		}
	}

	//====================如果想要改变，需要重新造初始网格===========================
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void CreatInitMesh(bool isAroud,bool isTop,bool isBottom,float initMeshScale)
	{
		initMesh=LabMesh.CreatMeshShaoBei(HRCount,degStep,HRStep,isAroud,isTop,isBottom,initMeshScale);
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public float DrawLiquid(float deg,Mesh outMesh,MeshRenderer innerMeshRender,bool isQingDao)
	{
		
		float dis=0;
		float offset=0;
		Vector3 normalPos;
		float alpha=0;
		float angle=0;
		// Volumes below 0.001 return 0 and leave outMesh untouched.
		if(liquidV<0.001)return alpha;
		// This check comes first, so a full container clamps to the last dis with angle 0 even
		// when isQingDao is set.
		if(liquidV>=HVStep[HVCount-1,1])
		{
			dis=HVStep[HVCount-1,0];
		}
		else if(isQingDao)
		{
			if(liquidV>QDStep[QDCount-1,1])
			{
				dis=QDStep[QDCount-1,0];
				offset=QDStep[QDCount-1,2];
			}
			else
			{
				// A liquidV below the first volume matches no interval and leaves dis and offset
				// at 0.
				for(int i=0;i<QDCount-1;i++)
				{
					//例如，三个定义点，就只有0,1两个区间
					if(liquidV>=QDStep[i,1] && liquidV<QDStep[i+1,1])
					{
						// The factor reduces to (liquidV - v_i) / (v_{i+1} - v_i). For volumes 10
						// and 20, dis values 1 and 3, and liquidV 15, the factor is 0.5 and dis is
						// 2.
						dis=QDStep[i,0]+(1-(QDStep[i+1,1]-liquidV)/(QDStep[i+1,1]-QDStep[i,1]))*(QDStep[i+1,0]-QDStep[i,0]);
						offset=QDStep[i,2]+(1-(QDStep[i+1,1]-liquidV)/(QDStep[i+1,1]-QDStep[i,1]))*(QDStep[i+1,2]-QDStep[i,2]);
						break;
					}
				}
			}
			// alpha is the angle between the vertical and the line from qingDaoPoint to (offset,
			// dis). With qingDaoPoint at (1,0) and the point at (0,1), alpha is acos(1/√2) = π/4,
			// so angle is 45.
			alpha=Mathf.Acos(Mathf.Abs(qingDaoPoint.y-dis)/Vector2.Distance(qingDaoPoint,new Vector2(offset,dis)));
			angle=90-alpha*180/Mathf.PI;
		}
		else
		{
			for(int i=0;i<HVCount-1;i++)
			{
				if(liquidV>=HVStep[i,1] && liquidV<HVStep[i+1,1])
				{
					dis=HVStep[i,0]+(1-(HVStep[i+1,1]-liquidV)/(HVStep[i+1,1]-HVStep[i,1]))*(HVStep[i+1,0]-HVStep[i,0]);
					break;
				}
			}
		}
		
		innerMeshRender.material.color=liquidColor;
		normalPos=new Vector3(offset,dis,0);
		// The angle is negated for the cut and returned unnegated, and it stays 0 when the
		// container is not tilted.
		LabMesh.CreatCutMesh(1,-angle,normalPos,initMesh,outMesh);
		return angle;
	}
}
