/*
 * Keeps algorithm class names instead of instances in the inherited table and builds a new
 * algorithm by reflection on every selection, passing this measurement to a constructor that takes
 * an AbstractMeasurement.
 */
namespace beltara.dso.meas
{
	using System;
	
	public class DynamicMeasurement:AbstractMeasurement
	{
		public DynamicMeasurement()
		{
		}
		
		protected internal virtual void  addAlgorithmNamed(System.String aName, System.String aClassName)
		{
			((System.Collections.Hashtable) AvailableAlgorithms)[aName] = aClassName;
		}
		
		public override void  selectAlgorithmNamed(System.String anAlgorithmName)
		{
			System.Type[] constructorArgTypes = new System.Type[1];
			System.Reflection.ConstructorInfo theConstructor = null;
			System.Object[] constructorArgs = new System.Object[1];
			System.Object newAlg = null;
			System.String classname = null;
			System.Type algClass;
			MeasurementAlgorithm newMeasurement;
			
			if (AvailableAlgorithms.ContainsKey(anAlgorithmName) == true)
			{
				try
				{
					constructorArgTypes[0] = System.Type.GetType("beltara.dso.meas.AbstractMeasurement");
					classname = (System.String) ((System.Collections.Hashtable) AvailableAlgorithms)[anAlgorithmName];
					// Type.GetType returns null for an unresolvable name and GetConstructor
					// returns null when no matching constructor exists; the resulting
					// NullReferenceException, a failed cast, or a table entry that is not a string
					// all come out as ArgumentException carrying the name.
					algClass = System.Type.GetType(classname);
					theConstructor = algClass.GetConstructor(constructorArgTypes);
					constructorArgs[0] = this;
					newAlg = theConstructor.Invoke(constructorArgs);
					newMeasurement = ((MeasurementAlgorithm) newAlg);
					if (null != getAlgorithm())
					{
					}
					// Unlike the base class there is no same-instance check and no init call, so
					// reselecting the current name replaces it with a fresh instance.
					setAlgorithm(newMeasurement);
					setAlgorithmName(anAlgorithmName);
				}
				catch (System.Exception e)
				{
					throw new System.ArgumentException("Algorithm could not be created: " + anAlgorithmName, "anAlgorithmName", e);
				}
			}
		}
	}
}
