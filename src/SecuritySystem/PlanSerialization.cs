/*
 * Turns a live Plan into plain serializable records and back. SetData copies the header string,
 * log file path, image, each protected object's settings and pin, and the pin list. GetData checks
 * the header first, then clears the plan's objects, controls and pins and rebuilds them from those
 * records. PlanSerializationBinder limits binary deserialization to the types these records
 * contain.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

#region Serializable Classes
namespace SecuritySystem
{
	#region Plan Serialization
	/// <summary>
	/// Serializable Plan
	/// </summary>
	[Serializable]
	public class PlanSerialization
	{
		/// <summary>
		/// Written by SetData and compared by GetData to tell plan files from other serialized
		/// data.
		/// </summary>
		private string typeHeader;
		private string eventsLogFileSerialized;
		private Image imageSerialized;
		private List<ProtectedObjectSerialization> protectedObjectsListSerialized;
		private List<PinSerialization> pinsListSerialized;

		/// <summary>
		///  Get Serialize Data to Plan
		/// </summary>
		/// <param name="plan"></param>
		public void GetData(Plan plan)
		{
			// The check comes before any assignment, so a file of the wrong kind leaves the
			// current plan unchanged.
			if (typeHeader != "GaltaRex Security System Plan File")
				throw new WrongFileTypeException();
			
			plan.EventsLogFile = eventsLogFileSerialized;
			plan.Image = imageSerialized;
			
			// Both the list and the child controls are cleared, so objects from the previous plan
			// neither stay listed nor stay on screen.
			plan.ProtectedObjectsList.Clear();
			plan.Controls.Clear();
			foreach (ProtectedObjectSerialization protectedObjectSerialization in protectedObjectsListSerialized)
			{
				// Each object gets a fresh Pin built from its stored enum value, not a lookup into
				// PinsList, which is rebuilt only after all objects exist.
				new ProtectedObject(plan,
				                    protectedObjectSerialization.objectNameSerialized,
				                    protectedObjectSerialization.objectDescriptionSerialized,
				                    protectedObjectSerialization.eventDescriptionSerialized,
				                    new Pin(protectedObjectSerialization.currentPinSerialized.pcPinSerialized,
				                            plan),
				                    protectedObjectSerialization.eventStateSerialized,
				                    protectedObjectSerialization.activityStateSerialized,
				                    protectedObjectSerialization.timeDelaySerialized,
				                    protectedObjectSerialization.locationSerialized);
			}

			plan.PinsList.Clear();
			foreach (PinSerialization pinSerialization in pinsListSerialized)
				plan.PinsList.Add(new Pin(pinSerialization.pcPinSerialized, plan));
		}
		
		/// <summary>
		/// Set Serializable Data From Plan
		/// </summary>
		/// <param name="plan"></param>
		public void SetData(Plan plan)
		{
			typeHeader = "GaltaRex Security System Plan File";
			eventsLogFileSerialized = plan.EventsLogFile;
			imageSerialized = plan.Image;

			protectedObjectsListSerialized = new List<ProtectedObjectSerialization>();
			foreach (ProtectedObject protectedObject in plan.ProtectedObjectsList)
			{
				ProtectedObjectSerialization protectedObjectSerialization = new ProtectedObjectSerialization();
				protectedObjectSerialization.objectNameSerialized = protectedObject.ObjectName;
				protectedObjectSerialization.objectDescriptionSerialized = protectedObject.ObjectDescription;
				protectedObjectSerialization.eventDescriptionSerialized = protectedObject.EventDescription;
				protectedObjectSerialization.eventStateSerialized = protectedObject.EventState;
				protectedObjectSerialization.activityStateSerialized = protectedObject.ActivityState;
				protectedObjectSerialization.timeDelaySerialized = protectedObject.TimeDelay;
				// Only the position is stored; the size and other control properties are not kept.
				protectedObjectSerialization.locationSerialized = protectedObject.Location;
				PinSerialization pinSerialization = new PinSerialization();
				// A pin is saved as its enum value alone, which is enough for the Pin constructor
				// to rebuild it.
				pinSerialization.pcPinSerialized = protectedObject.CurrentPin.PCPin;
				protectedObjectSerialization.currentPinSerialized = pinSerialization;
				protectedObjectsListSerialized.Add(protectedObjectSerialization);
			}

			pinsListSerialized = new List<PinSerialization>();
			foreach (Pin pin in plan.PinsList)
			{
				PinSerialization pinSerialization = new PinSerialization();
				pinSerialization.pcPinSerialized = pin.PCPin;
				pinsListSerialized.Add(pinSerialization);
			}
		}
	}
	#endregion
	
	#region Protected Object Serialization
	/// <summary>
	/// Serializable ProtectedObject
	/// </summary>
	[Serializable]
	public class ProtectedObjectSerialization
	{
		public string objectNameSerialized;
		public string objectDescriptionSerialized;
		public string eventDescriptionSerialized;
		public PinSerialization currentPinSerialized;
		public ProtectedObject.EventStates eventStateSerialized;
		public ProtectedObject.ActivityStates activityStateSerialized;
		public int timeDelaySerialized;
		public Point locationSerialized;
	}
	#endregion
	
	#region PinSerialization
	[Serializable]
	public class PinSerialization
	{
		public Pin.PCPins pcPinSerialized;
	}
	#endregion
	
	#region Plan Serialization Binder
	/// <summary>
	/// Binds only the types that SetData writes into a plan file, so that loading a file builds
	/// no object of any other type.
	/// </summary>
	public class PlanSerializationBinder : SerializationBinder
	{
		/// <summary>
		/// Bitmap is needed for the saved plan image, Point for object locations, and the two list
		/// types for the record collections.
		/// </summary>
		private static readonly Type[] planTypes = { typeof(PlanSerialization), typeof(ProtectedObjectSerialization), typeof(PinSerialization),
		                                             typeof(List<ProtectedObjectSerialization>), typeof(List<PinSerialization>),
		                                             typeof(ProtectedObject.EventStates), typeof(ProtectedObject.ActivityStates),
		                                             typeof(Pin.PCPins), typeof(Point), typeof(Bitmap) };
		
		/// <summary>
		/// Both the full type name and the simple assembly name must match; the version and culture
		/// parts of assemblyName are not compared. Any other type throws, which aborts the whole
		/// deserialization.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			foreach (Type planType in planTypes)
				if (planType.FullName == typeName && planType.Assembly.GetName().Name == new AssemblyName(assemblyName).Name)
					return planType;
			throw new SerializationException("A plan file does not hold " + typeName + ".");
		}
	}
	#endregion
}
#endregion
