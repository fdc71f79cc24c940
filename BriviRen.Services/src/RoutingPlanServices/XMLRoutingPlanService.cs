/*
 * Reads and writes visit plans, their per-account visit entries and their lookup tables in XML
 * files, with customers and employees read from two more XML files. Every method loads its file
 * fresh from the paths in the static fields, so nothing is cached between calls and each write is
 * seen by the next read. The single-item lookups turn stored IDs into objects; the search,
 * account-info and transfer queries call them for each row they return. The two write methods
 * follow the same order: drop the plan's old account entries, write the plan's attributes, append
 * new entries with IDs taken from a MaxID counter, then save the whole file.
 */
using BriviRen.Services.Models.RoutingPlan;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BriviRen.Services.RoutingPlanServices
{
	public class XMLRoutingPlanService : IRoutingPlanService
	{
		/// <summary>
		/// Paths are static and not readonly, so reassigning one changes the file used by every
		/// later call on every instance. Routing plans, lookup tables and account entries all share
		/// the first file; the other two are only read.
		/// </summary>
		public static string ROUTINGPLANDATA = "XmlData/RoutingPlan.xml", EMPLOYEEDATA = "XmlData/Employee.xml", ACCOUNTDATA = "XmlData/Customer.xml";

		/// <summary>
		/// Every Weekday element anywhere in the file must carry ID and Name attributes, or reading
		/// Value throws. If more than one element matches, SingleOrDefault throws. If none matches,
		/// the method returns an empty Weekday instead of null, so callers need no null check.
		/// </summary>
		public Weekday GetWeekday(string id)
		{
			var xDoc = XDocument.Load(XMLRoutingPlanService.ROUTINGPLANDATA);
			return (from w in xDoc.Descendants("Weekday")
					   where w.Attribute("ID").Value.Equals(id)
					   select
						new Weekday()
						{
							ID = w.Attribute("ID").Value,
							Name = w.Attribute("Name").Value
						}).SingleOrDefault() ?? new Weekday();
		}

		/// <summary>
		/// Same lookup pattern over Unit elements: an empty Unit comes back when no ID matches, and
		/// duplicate IDs throw.
		/// </summary>
		public Unit GetUnit(string id)
		{
			var xDoc = XDocument.Load(XMLRoutingPlanService.ROUTINGPLANDATA);
			return (from u in xDoc.Descendants("Unit")
					   where u.Attribute("ID").Value.Equals(id)
					   select
						new Unit()
						{
							ID = u.Attribute("ID").Value,
							Name = u.Attribute("Name").Value
						}).SingleOrDefault() ?? new Unit();
		}

		/// <summary>
		/// Preparation-time units are kept as PrepTimeUnit elements, separate from Unit, but are
		/// returned as the same Unit type. An ID is therefore resolved against its own list only.
		/// </summary>
		public Unit GetPrepTimeUnit(string id)
		{
			var xDoc = XDocument.Load(XMLRoutingPlanService.ROUTINGPLANDATA);
			return (from pu in xDoc.Descendants("PrepTimeUnit")
					   where pu.Attribute("ID").Value.Equals(id)
					   select
						new Unit()
						{
							ID = pu.Attribute("ID").Value,
							Name = pu.Attribute("Name").Value
						}).SingleOrDefault() ?? new Unit();
		}

		/// <summary>
		/// An unknown ID yields an empty ActivityType. The match on ID is exact and case-sensitive.
		/// </summary>
		public ActivityType GetActivityType(string id)
		{
			var xDoc = XDocument.Load(XMLRoutingPlanService.ROUTINGPLANDATA);
			return (from at in xDoc.Descendants("ActivityType")
					   where at.Attribute("ID").Value.Equals(id)
					   select
						new ActivityType()
						{
							ID = at.Attribute("ID").Value,
							Name = at.Attribute("Name").Value
						}).SingleOrDefault() ?? new ActivityType();
		}

		/// <summary>
		/// Also used by SearchRoutingPlan once per returned plan, so each result row reloads the
		/// routing plan file.
		/// </summary>
		public Status GetStatus(string id)
		{
			var xDoc = XDocument.Load(XMLRoutingPlanService.ROUTINGPLANDATA);
			return (from s in xDoc.Descendants("Status")
					   where s.Attribute("ID").Value.Equals(id)
					   select
						new Status()
						{
							ID = s.Attribute("ID").Value,
							Name = s.Attribute("Name").Value
						}).SingleOrDefault() ?? new Status();
		}

		/// <summary>
		/// An empty Category is returned when no Category element has the given ID.
		/// </summary>
		public Category GetCategory(string id)
		{
			var xDoc = XDocument.Load(XMLRoutingPlanService.ROUTINGPLANDATA);
			return (from c in xDoc.Descendants("Category")
					   where c.Attribute("ID").Value.Equals(id)
					   select
						new Category()
						{
							ID = c.Attribute("ID").Value,
							Name = c.Attribute("Name").Value
						}).SingleOrDefault() ?? new Category();
		}

		/// <summary>
		/// Employees store their fields as child elements rather than attributes, and each Employee
		/// element needs EmployeeID, LastName and FirstName. Name is built last name first, so
		/// LastName "Ng" and FirstName "Ana" give "Ng Ana".
		/// </summary>
		public Employee GetEmployee(string id)
		{
			var xDoc = XDocument.Load(XMLRoutingPlanService.EMPLOYEEDATA);
			return (from u in xDoc.Descendants("Employee")
					   where u.Element("EmployeeID").Value.Equals(id)
					   select
						new Employee()
						{
							ID = u.Element("EmployeeID").Value,
							Name = u.Element("LastName").Value + " " + u.Element("FirstName").Value
						}).SingleOrDefault() ?? new Employee();
		}

		/// <summary>
		/// Customer elements feed Account: CompanyName becomes Name and ContactName becomes
		/// Contact. An unknown ID gives an empty Account.
		/// </summary>
		public Account GetAccount(string id)
		{
			var xDoc = XDocument.Load(XMLRoutingPlanService.ACCOUNTDATA);
			return (from c in xDoc.Descendants("Customer")
					   where c.Attribute("ID").Value.Equals(id)
					   select
						new Account()
						{
							ID = c.Attribute("ID").Value,
							Name = c.Attribute("CompanyName").Value,
							Contact = c.Attribute("ContactName").Value
						}).SingleOrDefault() ?? new Account();
		}

		#region Public
		/// <summary>
		/// Each filter argument that is null or empty is ignored, so passing none returns every
		/// plan. The description filter is a lower-cased substring match, so "north" matches "North
		/// Route". Results are newest first by ValidFrom. The query is deferred: the files are
		/// loaded now, but filtering and the GetStatus and GetEmployee lookups run only when the
		/// result is enumerated, and again on each enumeration.
		/// </summary>
		public override IEnumerable<Models.RoutingPlan.VisitPlan> SearchRoutingPlan(string visitPlanID, string description, Status status, string employeeID)
		{
			var visitPlanData = XDocument.Load(XMLRoutingPlanService.ROUTINGPLANDATA);
			var employeeData = XDocument.Load(XMLRoutingPlanService.EMPLOYEEDATA);
			return from vp in visitPlanData.Descendants("VisitPlan")
					 where (string.IsNullOrEmpty(visitPlanID) || vp.Attribute("ID").Value.Equals(visitPlanID)) &&
					 (string.IsNullOrEmpty(description) || vp.Attribute("Description").Value.ToLower().Contains(description.ToLower())) &&
					 (status == null || vp.Attribute("StatusID").Value.Equals(status.ID)) &&
					 (string.IsNullOrEmpty(employeeID) || vp.Attribute("EmployeeResponsibleID").Value.Equals(employeeID))
					 orderby DateTime.Parse(vp.Attribute("ValidFrom").Value) descending
					 select new Models.RoutingPlan.VisitPlan()
					 {
						 // The projection falls back to empty values for missing attributes. The
						 // where and orderby clauses above still read StatusID,
						 // EmployeeResponsibleID and ValidFrom directly.
						 ID = vp.Attribute("ID") == null ? string.Empty : vp.Attribute("ID").Value,
						 Description = vp.Attribute("Description") == null ? string.Empty : vp.Attribute("Description").Value,
						 ValidFrom = vp.Attribute("ValidFrom") == null ? new DateTime() : DateTime.Parse(vp.Attribute("ValidFrom").Value),
						 ValidTo = vp.Attribute("ValidTo") == null ? new DateTime() : DateTime.Parse(vp.Attribute("ValidTo").Value),
						 Status = vp.Attribute("StatusID") == null ? new Status() : GetStatus(vp.Attribute("StatusID").Value),
						 Employee = vp.Attribute("EmployeeResponsibleID") == null ? new Employee() : GetEmployee(vp.Attribute("EmployeeResponsibleID").Value)
					 };
		}

		/// <summary>
		/// Returns false without saving when no plan has the given ID. On success, the plan's
		/// account entries are fully replaced by visitPlan.ListAccoutInfo, not merged with the
		/// stored ones. Each entry object gets its new ID written back into it.
		/// </summary>
		public override bool UpdateRoutingPlan(Models.RoutingPlan.VisitPlan visitPlan)
		{
			var visitPlanData = XDocument.Load(XMLRoutingPlanService.ROUTINGPLANDATA);
			// First throws if the file has no VisitPlanAccountInfos container. That container also
			// holds the MaxID counter used for new entry IDs.
			var visitPlanAccountInfoParent = visitPlanData.Descendants("VisitPlanAccountInfos").First();
			var visitPlanFind = visitPlanData.Descendants("VisitPlan").SingleOrDefault(m => m.Attribute("ID").Value.Equals(visitPlan.ID));
			if (visitPlanFind == null)
				return false;
			// ToArray takes a snapshot of the entries belonging to other plans before RemoveNodes
			// empties the container. Without it, the lazy query would run against the already
			// cleared tree. Entries found anywhere in the document are re-added under this first
			// container.
			var dataRemoveVisitPlanAccountInfo = visitPlanData.Descendants("VisitPlanAccountInfo").Where(va => !va.Attribute("VisitPlanID").Value.Equals(visitPlan.ID)).ToArray();
			// RemoveNodes clears child elements but keeps attributes, so the MaxID counter
			// survives the rebuild.
			visitPlanAccountInfoParent.RemoveNodes();
			visitPlanAccountInfoParent.Add(dataRemoveVisitPlanAccountInfo);

			// LinkedIn to XML converts each value to text, and a null value removes the attribute.
			// A null Description drops it, while a null Employee or Status throws before anything
			// is saved.
			visitPlanFind.SetAttributeValue("ID", visitPlan.ID);
			visitPlanFind.SetAttributeValue("Description", visitPlan.Description);
			visitPlanFind.SetAttributeValue("ValidFrom", visitPlan.ValidFrom);
			visitPlanFind.SetAttributeValue("ValidTo", visitPlan.ValidTo);
			visitPlanFind.SetAttributeValue("EmployeeResponsibleID", visitPlan.Employee.ID);
			visitPlanFind.SetAttributeValue("StatusID", visitPlan.Status.ID);
			foreach (var accountInfo in visitPlan.ListAccoutInfo)
			{
				var accountInfoElement = new XElement("VisitPlanAccountInfo");
				// The counter only grows, so IDs of removed entries are never reused. With MaxID
				// 41, this entry becomes VA42 and MaxID becomes 42. A missing or non-numeric MaxID
				// throws.
				var maxAccountInfoId = int.Parse(visitPlanAccountInfoParent.Attribute("MaxID").Value) + 1;
				visitPlanAccountInfoParent.SetAttributeValue("MaxID", maxAccountInfoId);
				accountInfo.ID = "VA" + maxAccountInfoId;
				accountInfoElement.SetAttributeValue("ID", accountInfo.ID);
				accountInfoElement.SetAttributeValue("VisitPlanID", visitPlan.ID);
				accountInfoElement.SetAttributeValue("SequenceNo", accountInfo.SequenceNo);
				if (accountInfo.Account != null)
					accountInfoElement.SetAttributeValue("AccountID", accountInfo.Account.ID);
				accountInfoElement.SetAttributeValue("WeekNo", accountInfo.WeekNo);
				if (accountInfo.Weekday != null)
					accountInfoElement.SetAttributeValue("WeekdayID", accountInfo.Weekday.ID);
				accountInfoElement.SetAttributeValue("StartTime", accountInfo.StartTime);
				accountInfoElement.SetAttributeValue("AllDay", accountInfo.AllDay);
				// All-day entries store no duration or preparation time. Reading them back gives
				// value 0 and an empty Unit.
				if (!accountInfo.AllDay)
				{
					if (accountInfo.Duration != null)
					{
						accountInfoElement.SetAttributeValue("Duration", accountInfo.Duration.Value);
						if (accountInfo.Duration.Unit != null)
							accountInfoElement.SetAttributeValue("DurationUnit", accountInfo.Duration.Unit.ID);
					}
					if (accountInfo.Preparation != null)
					{
						accountInfoElement.SetAttributeValue("PreparationTime", accountInfo.Preparation.Value);
						if (accountInfo.Preparation.Unit != null)
							accountInfoElement.SetAttributeValue("PreparationTimeUnit", accountInfo.Preparation.Unit.ID);
					}
				}
				if (accountInfo.ActivityType != null)
					accountInfoElement.SetAttributeValue("ActivityTypeID", accountInfo.ActivityType.ID);
				if (accountInfo.Category != null)
					accountInfoElement.SetAttributeValue("CategoryID", accountInfo.Category.ID);
				visitPlanAccountInfoParent.Add(accountInfoElement);
			}
			// All edits so far were made in memory. An exception at any earlier step leaves the
			// file unchanged, and this call overwrites it as a whole.
			visitPlanData.Save(ROUTINGPLANDATA);
			return true;
		}

		/// <summary>
		/// Returns false if a plan with the caller's ID already exists under the first VisitPlans
		/// element. Otherwise the caller's ID is replaced by a generated one, so the caller reads
		/// the new ID back from visitPlan.ID afterwards.
		/// </summary>
		public override bool AddRoutingPlan(Models.RoutingPlan.VisitPlan visitPlan)
		{
			var visitPlanData = XDocument.Load(XMLRoutingPlanService.ROUTINGPLANDATA);
			var visitPlansParent = visitPlanData.Descendants("VisitPlans").First();
			var visitPlanAccountInfoParent = visitPlanData.Descendants("VisitPlanAccountInfos").First();
			var visitPlanFind = visitPlansParent.Descendants("VisitPlan").SingleOrDefault(m => m.Attribute("ID").Value.Equals(visitPlan.ID));
			if (visitPlanFind != null)
				return false;
			// Stale entries are removed using the caller's original ID, before that ID is replaced
			// below. Entries left behind under that ID are therefore dropped.
			var dataRemoveVisitPlanAccountInfo = visitPlanData.Descendants("VisitPlanAccountInfo").Where(va => !va.Attribute("VisitPlanID").Value.Equals(visitPlan.ID)).ToArray();
			visitPlanAccountInfoParent.RemoveNodes();
			visitPlanAccountInfoParent.Add(dataRemoveVisitPlanAccountInfo);

			// With a VisitPlans MaxID of 7, the plan becomes VP8 and MaxID becomes 8. The ID must
			// be assigned before the loop, because each entry stores it as VisitPlanID.
			var maxId = int.Parse(visitPlansParent.Attribute("MaxID").Value) + 1;
			visitPlansParent.SetAttributeValue("MaxID", maxId);
			visitPlan.ID = "VP" + maxId;
			visitPlanFind = new XElement("VisitPlan");
			visitPlanFind.SetAttributeValue("ID", visitPlan.ID);
			visitPlanFind.SetAttributeValue("Description", visitPlan.Description);
			visitPlanFind.SetAttributeValue("ValidFrom", visitPlan.ValidFrom);
			visitPlanFind.SetAttributeValue("ValidTo", visitPlan.ValidTo);
			visitPlanFind.SetAttributeValue("EmployeeResponsibleID", visitPlan.Employee.ID);
			visitPlanFind.SetAttributeValue("StatusID", visitPlan.Status.ID);
			// Entry IDs come from the separate VisitPlanAccountInfos counter, so plan and entry
			// numbers advance independently.
			foreach (var accountInfo in visitPlan.ListAccoutInfo)
			{
				var accountInfoElement = new XElement("VisitPlanAccountInfo");
				var maxAccountInfoId = int.Parse(visitPlanAccountInfoParent.Attribute("MaxID").Value) + 1;
				visitPlanAccountInfoParent.SetAttributeValue("MaxID", maxAccountInfoId);
				accountInfo.ID = "VA" + maxAccountInfoId;
				accountInfoElement.SetAttributeValue("ID", accountInfo.ID);
				accountInfoElement.SetAttributeValue("VisitPlanID", visitPlan.ID);
				accountInfoElement.SetAttributeValue("SequenceNo", accountInfo.SequenceNo);
				if (accountInfo.Account != null)
					accountInfoElement.SetAttributeValue("AccountID", accountInfo.Account.ID);
				accountInfoElement.SetAttributeValue("WeekNo", accountInfo.WeekNo);
				if (accountInfo.Weekday != null)
					accountInfoElement.SetAttributeValue("WeekdayID", accountInfo.Weekday.ID);
				accountInfoElement.SetAttributeValue("StartTime", accountInfo.StartTime);
				accountInfoElement.SetAttributeValue("AllDay", accountInfo.AllDay);
				if (!accountInfo.AllDay)
				{
					if (accountInfo.Duration != null)
					{
						accountInfoElement.SetAttributeValue("Duration", accountInfo.Duration.Value);
						if (accountInfo.Duration.Unit != null)
							accountInfoElement.SetAttributeValue("DurationUnit", accountInfo.Duration.Unit.ID);
					}
					if (accountInfo.Preparation != null)
					{
						accountInfoElement.SetAttributeValue("PreparationTime", accountInfo.Preparation.Value);
						if (accountInfo.Preparation.Unit != null)
							accountInfoElement.SetAttributeValue("PreparationTimeUnit", accountInfo.Preparation.Unit.ID);
					}
				}
				if (accountInfo.ActivityType != null)
					accountInfoElement.SetAttributeValue("ActivityTypeID", accountInfo.ActivityType.ID);
				if (accountInfo.Category != null)
					accountInfoElement.SetAttributeValue("CategoryID", accountInfo.Category.ID);
				visitPlanAccountInfoParent.Add(accountInfoElement);
			}
			// The new plan element is appended only after its entries are built, and the file is
			// saved once for both.
			visitPlansParent.Add(visitPlanFind);
			visitPlanData.Save(ROUTINGPLANDATA);
			return true;
		}

		/// <summary>
		/// Only visitPlan.ID is read, and every VisitPlanAccountInfo element must carry a
		/// VisitPlanID. Each returned entry points back to the same visitPlan object. Duration and
		/// Preparation are always non-null here, even for all-day entries. Each enumeration reruns
		/// every lookup, and each lookup reloads its file.
		/// </summary>
		public override IEnumerable<Models.RoutingPlan.VisitPlanAccountInfo> GetAccountInfoListFromVisitPlan(Models.RoutingPlan.VisitPlan visitPlan)
		{
			var visitPlanData = XDocument.Load(XMLRoutingPlanService.ROUTINGPLANDATA);
			var accountData = XDocument.Load(XMLRoutingPlanService.ACCOUNTDATA);

			return from va in visitPlanData.Descendants("VisitPlanAccountInfo")
					 where va.Attribute("VisitPlanID").Value.Equals(visitPlan.ID)
					 select new Models.RoutingPlan.VisitPlanAccountInfo()
					 {
						 ID = va.Attribute("ID") == null ? string.Empty : va.Attribute("ID").Value,
						 VisitPlan = visitPlan,
						 SequenceNo = va.Attribute("SequenceNo") == null ? 0 : int.Parse(va.Attribute("SequenceNo").Value),
						 Account = va.Attribute("AccountID") == null ? new Account() : GetAccount(va.Attribute("AccountID").Value),
						 WeekNo = va.Attribute("WeekNo") == null ? 0 : int.Parse(va.Attribute("WeekNo").Value),
						 Weekday = va.Attribute("WeekdayID") == null ? new Weekday() : GetWeekday(va.Attribute("WeekdayID").Value),
						 StartTime = va.Attribute("StartTime") == null ? new DateTime() : DateTime.Parse(va.Attribute("StartTime").Value),
						 AllDay = va.Attribute("AllDay") == null ? false : bool.Parse(va.Attribute("AllDay").Value),
						 ActivityType = va.Attribute("ActivityTypeID") == null ? new ActivityType() : GetActivityType(va.Attribute("ActivityTypeID").Value),
						 Duration = new Duration()
						 {
							 Value = va.Attribute("Duration") == null ? 0 : int.Parse(va.Attribute("Duration").Value),
							 Unit = va.Attribute("DurationUnit") == null ? new Unit() : GetUnit(va.Attribute("DurationUnit").Value)
						 },
						 Preparation = new Preparation()
						 {
							 Value = va.Attribute("PreparationTime") == null ? 0 : int.Parse(va.Attribute("PreparationTime").Value),
							 Unit = va.Attribute("PreparationTimeUnit") == null ? new Unit() : GetPrepTimeUnit(va.Attribute("PreparationTimeUnit").Value),
						 },
						 Category = va.Attribute("CategoryID") == null ? new Category() : GetCategory(va.Attribute("CategoryID").Value),
					 };
		}

		/// <summary>
		/// These list methods return every matching element in document order, with no filtering or
		/// sorting. Each one is deferred until enumerated.
		/// </summary>
		public override IEnumerable<Status> GetStatusList()
		{
			var data = XDocument.Load(XMLRoutingPlanService.ROUTINGPLANDATA);
			return from pu in data.Descendants("Status")
					 select new Status()
					 {
						 ID = pu.Attribute("ID").Value,
						 Name = pu.Attribute("Name").Value
					 };
		}

		/// <summary>
		/// Weekdays come back in the order they appear in the file.
		/// </summary>
		public override IEnumerable<Weekday> GetWeekdayList()
		{
			var data = XDocument.Load(XMLRoutingPlanService.ROUTINGPLANDATA);
			return from w in data.Descendants("Weekday")
					 select new Weekday()
					 {
						 ID = w.Attribute("ID").Value,
						 Name = w.Attribute("Name").Value
					 };
		}

		/// <summary>
		/// Lists only Unit elements; preparation-time units come from GetPrepTimeUnitList.
		/// </summary>
		public override IEnumerable<Unit> GetUnitList()
		{
			var data = XDocument.Load(XMLRoutingPlanService.ROUTINGPLANDATA);
			return from u in data.Descendants("Unit")
					 select new Unit()
					 {
						 ID = u.Attribute("ID").Value,
						 Name = u.Attribute("Name").Value
					 };
		}

		/// <summary>
		/// Same shape as GetUnitList, but reads PrepTimeUnit elements.
		/// </summary>
		public override IEnumerable<Unit> GetPrepTimeUnitList()
		{
			var data = XDocument.Load(XMLRoutingPlanService.ROUTINGPLANDATA);
			return from pu in data.Descendants("PrepTimeUnit")
					 select new Unit()
					 {
						 ID = pu.Attribute("ID").Value,
						 Name = pu.Attribute("Name").Value
					 };
		}

		/// <summary>
		/// Every ActivityType element needs both ID and Name.
		/// </summary>
		public override IEnumerable<ActivityType> GetActivityTypeList()
		{
			var data = XDocument.Load(XMLRoutingPlanService.ROUTINGPLANDATA);
			return from at in data.Descendants("ActivityType")
					 select new ActivityType()
					 {
						 ID = at.Attribute("ID").Value,
						 Name = at.Attribute("Name").Value
					 };
		}

		/// <summary>
		/// Every Category element needs both ID and Name.
		/// </summary>
		public override IEnumerable<Category> GetCategoryList()
		{
			var data = XDocument.Load(XMLRoutingPlanService.ROUTINGPLANDATA);
			return from at in data.Descendants("Category")
					 select new Category()
					 {
						 ID = at.Attribute("ID").Value,
						 Name = at.Attribute("Name").Value
					 };
		}

		/// <summary>
		/// Each Customer element becomes one Account, using the same field mapping as GetAccount.
		/// </summary>
		public override IEnumerable<Account> GetAccountList()
		{
			var data = XDocument.Load(XMLRoutingPlanService.ACCOUNTDATA);
			return from c in data.Descendants("Customer")
					 select new Account()
					 {
						 ID = c.Attribute("ID").Value,
						 Name = c.Attribute("CompanyName").Value,
						 Contact = c.Attribute("ContactName").Value
					 };
		}

		/// <summary>
		/// Uses the same child-element mapping and last-name-first Name as GetEmployee.
		/// </summary>
		public override IEnumerable<Employee> GetEmployeeList()
		{
			var data = XDocument.Load(XMLRoutingPlanService.EMPLOYEEDATA);
			return from e in data.Descendants("Employee")
					 select new Employee()
					 {
						 ID = e.Element("EmployeeID").Value,
						 Name = e.Element("LastName").Value + " " + e.Element("FirstName").Value
					 };
		}

		/// <summary>
		/// Joins plans to their entries and keeps entries of plans owned by fromEmployee whose
		/// whole validity period lies inside the requested range. Only dates are compared, not
		/// times. A plan running from the 3rd to the 20th qualifies for the range 1st to 20th, but
		/// not for 1st to 19th.
		/// </summary>
		public override IEnumerable<VisitPlanAccountInfo> GetTransferItem(Employee fromEmployee, DateTime validFrom, DateTime validTo)
		{
			var visitplanData = XDocument.Load(XMLRoutingPlanService.ROUTINGPLANDATA);
			var accountData = XDocument.Load(XMLRoutingPlanService.ACCOUNTDATA);

			var query = from vp in visitplanData.Descendants("VisitPlan")
							join vai in visitplanData.Descendants("VisitPlanAccountInfo")
							on vp.Attribute("ID").Value equals vai.Attribute("VisitPlanID").Value
							where vp.Attribute("EmployeeResponsibleID").Value.Equals(fromEmployee.ID) &&
							DateTime.Parse(vp.Attribute("ValidFrom").Value).Date >= validFrom.Date &&
							DateTime.Parse(vp.Attribute("ValidTo").Value).Date <= validTo.Date
							select new VisitPlanAccountInfo()
							{
								// Each row runs a fresh SearchRoutingPlan, which reloads both
								// files. Because the join already matched the ID and employee,
								// this normally finds the plan; FirstOrDefault gives null
								// otherwise.
								VisitPlan = SearchRoutingPlan(vai.Attribute("VisitPlanID").Value, "", null, fromEmployee.ID).FirstOrDefault(),
								ID = vai.Attribute("ID").Value,
								SequenceNo = vai.Attribute("SequenceNo") == null ? 0 : int.Parse(vai.Attribute("SequenceNo").Value),
								Account = vai.Attribute("AccountID") == null ? new Account() : GetAccount(vai.Attribute("AccountID").Value),
								WeekNo = vai.Attribute("WeekNo") == null ? 0 : int.Parse(vai.Attribute("WeekNo").Value),
								Weekday = vai.Attribute("WeekdayID") == null ? new Weekday() : GetWeekday(vai.Attribute("WeekdayID").Value),
								StartTime = vai.Attribute("StartTime") == null ? new DateTime() : DateTime.Parse(vai.Attribute("StartTime").Value),
								AllDay = vai.Attribute("AllDay") == null ? false : bool.Parse(vai.Attribute("AllDay").Value),
								Duration = new Duration()
								{
									Value = vai.Attribute("Duration") == null ? 0 : int.Parse(vai.Attribute("Duration").Value),
									Unit = vai.Attribute("DurationUnit") == null ? new Unit() : GetUnit(vai.Attribute("DurationUnit").Value)
								},
								Preparation = new Preparation()
								{
									Value = vai.Attribute("PreparationTime") == null ? 0 : int.Parse(vai.Attribute("PreparationTime").Value),
									Unit = vai.Attribute("PreparationTimeUnit") == null ? new Unit() : GetPrepTimeUnit(vai.Attribute("PreparationTimeUnit").Value)
								},
								ActivityType = vai.Attribute("ActivityTypeID") == null ? new ActivityType() : GetActivityType(vai.Attribute("ActivityTypeID").Value),
								Category = vai.Attribute("CategoryID") == null ? new Category() : GetCategory(vai.Attribute("CategoryID").Value)
							};

			// The query is deferred, so the joins, date parsing and per-row lookups happen on each
			// enumeration by the caller.
			return query;
		}
		#endregion
	}
}
