/*
 * Reads action descriptions from XML and walks a loaded scene graph. ActionInfo.Read takes the
 * type, nodeType and parameter attributes of an element, and turns each child named set into a
 * SetVrmlEventAction with a field and a value. Traverser.Start visits the extern prototypes, then
 * the prototypes, the top-level children and the routes, calling a virtual hook for each. OnNode
 * recurses into grouping nodes, so subclasses override the hooks to act on what the walk reaches.
 */
using System.Collections;
using System;
using System.Collections.Generic;

namespace Gardanor.X3d
{

public class SubAction
{
  public SubAction()
  {
  }
}


public class SetVrmlEventAction : SubAction
{
  public string Field = "";
  public string Value = "";
  public SetVrmlEventAction()
  {
  }
}

public class ActionInfo
{
  /// <summary>
  /// These stay empty strings when the matching attribute is absent, because GetNamedItem returns
  /// null and the assignment is skipped.
  /// </summary>
  protected string mType = "";
  protected string mNodeType = "";
  protected string mParameter = "";
 

  /// <summary>
  /// Null until a set child is read, so SubActions returns null for an element that has none.
  /// </summary>
  protected System.Collections.Generic.List<SubAction> subActions;
  public string ActionType { get { return mType; } }
  public string NodeType { get { return mNodeType; } }
  public string Parameter { get { return mParameter; } }
  public List<SubAction> SubActions { get { return subActions; } }
  public ActionInfo()
  {
  }
  public void Read(System.Xml.XmlNode description)
  {
      System.Xml.XmlNode at = description.Attributes.GetNamedItem("type");
      if (at!=null)
            mType = at.Value;
      at = description.Attributes.GetNamedItem("nodeType");
      if (at != null)
         mNodeType = at.Value;
      at = description.Attributes.GetNamedItem("parameter");
      if (at != null)
         mParameter = at.Value;

      foreach (System.Xml.XmlNode n in description.ChildNodes)
      {
        // Lower-casing makes the match case-insensitive; child elements with any other name are
        // ignored.
        string name = n.Name.ToLower();
        switch (name)
        {
          case "set":
            SetVrmlEventAction se = new SetVrmlEventAction();
            // Both the field and the value attribute are read without a check.
            se.Field=n.Attributes.GetNamedItem("field").Value;
            se.Value=n.Attributes.GetNamedItem("value").Value;
            if (subActions == null)
              subActions = new List<SubAction>();
            subActions.Add(se);
            break;        
        }
      }
      
  }
}


public class Traverser
{
  protected SceneGraph scene;
  /// <summary>
  /// Recreated empty on every call to Start.
  /// </summary>
  protected Hashtable DefinedNodes;
  
  public Traverser(SceneGraph scene)
  {
    this.scene = scene;
  }

  /// <summary>
  /// While false, OnNode does not descend into prototype implementations, so nodes inside prototype
  /// bodies are not visited.
  /// </summary>
  protected bool ExtractPrototypes = false;

  public virtual void Start()
  {
    DefinedNodes = new Hashtable();

    if ((scene.ExternProtos != null) && (scene.ExternProtos.Count > 0))
    {
      // Extern prototypes are visited in the order of the number after the first nine characters
      // of UniqueName. A name shorter than nine characters throws; a suffix that does not parse
      // becomes 0, and a duplicate key makes Add throw.
      SortedDictionary<long, ExternProtoType> protosByNumber = new SortedDictionary<long, ExternProtoType>();
      IDictionaryEnumerator protoEnum = scene.ExternProtos.GetEnumerator();
      while (protoEnum.MoveNext())
      {
        long number = 0;
        string uniqueName=((SFNode)protoEnum.Value).UniqueName;
        string numberText=uniqueName.Substring(9);
        long.TryParse(numberText, out number);
        // Keys compare as numbers, so a tail of 3 is visited before a tail of 12.
        protosByNumber.Add(number, (ExternProtoType)protoEnum.Value);
      }

      foreach (KeyValuePair<long, ExternProtoType> entry in protosByNumber)
      {
          OnExternPrototype(entry.Value);
      }
    }
    foreach (ProtoType pt in scene.ProtoArray)
    {
      OnPrototype(pt);
    }
    foreach (SFNode sfn in scene.children)
    {
      OnNode(sfn);
    }
    // Routes come last, after all nodes have been visited.
    if (scene.Routes != null)
    {
      OnRoutes(scene.Routes);
    }
  }
  protected virtual void OnRoutes(Hashtable Routes)
  {
    foreach (DictionaryEntry de in Routes)
    {
      // The base hook only casts each entry to RouteEntry; an entry of any other type throws
      // InvalidCastException.
      RouteEntry re = (RouteEntry)de.Value;
    }
  }
  protected virtual void OnExternPrototype(ExternProtoType eProtoType)
  {
 
  }
  protected virtual void OnPrototype(ProtoType pType)
  {

  }
  /// <summary>
  /// Only grouping-type nodes are walked into. Any exception stops the walk of this subtree and is
  /// reported in the error list.
  /// </summary>
  protected virtual void OnNode(SFNode sfnode)
  {
    // A null node is ignored, so callers need not check child list entries for null.
    if (sfnode == null)
      return;
    try
    {
      // MFNode is matched by its DataType string rather than by VrmlDatatype, and each node in its
      // list is visited in order.
      if (sfnode.DataType == "MFNode")
      {
        MFNode mfn = (MFNode)sfnode;
        System.Collections.IEnumerator childEnum = mfn.nodelist.GetEnumerator();
        while (childEnum.MoveNext())
        {
          SFNode child = (SFNode)childEnum.Current;
          // Each recursive call has its own catch, so an exception inside one child's subtree is
          // reported there and the remaining siblings are still visited.
          OnNode(child);
        }
        return;
      }
      else if (sfnode.VrmlDatatype == VrmlDef.Transform)
      {
        Transform tsf = (Transform)sfnode;
        foreach(SFNode child in tsf.children.nodelist)
        {
            OnNode(child);
        }
        return;
      }
      else if (sfnode.VrmlDatatype == VrmlDef.ProtoType || sfnode.VrmlDatatype == VrmlDef.ExternProtoType)
      {
        // if this is a proto type introduction, skip to the
        // implementation and do this recursively...
        ProtoType ptype = (ProtoType)sfnode;
       if (ptype.implementation != null)
        {
          // Null entries are skipped even when ExtractPrototypes is set.
          foreach(SFNode implNode in ptype.implementation)
          {
              if (implNode != null)
              {
                  if (ExtractPrototypes)
                      OnNode(implNode);
              }
          }
        }
        return;

      }
      else if (sfnode.VrmlDatatype == VrmlDef.LOD)
      {
        LOD lod = (LOD)sfnode;
        foreach (SFNode level in lod.level.nodelist)
        {
          OnNode(level);
        }
        return;
      }
      else if (sfnode.VrmlDatatype == VrmlDef.Switch)
      {
        Switch swt = (Switch)sfnode;
        // Only the chosen child is visited; a whichChoice of -1, or any value at or past the
        // choice count, visits nothing.
        if ((swt.whichChoice.value >= 0) && (swt.whichChoice.value < swt.choice.nodelist.Count))
        {
          SFNode sfn2 = (SFNode)swt.choice.nodelist[swt.whichChoice.value];
          OnNode(sfn2);
        }
        return;
      }
      else if (sfnode.VrmlDatatype == VrmlDef.Group)
      {
        Group grp = (Group)sfnode;
        foreach (SFNode sfn in grp.children.nodelist)
        {
          OnNode(sfn);
        }
        return;
      }
      else if (sfnode.VrmlDatatype == VrmlDef.Collision)
      {
        Collision coll = (Collision)sfnode;
        System.Collections.IEnumerator sfnen = coll.children.nodelist.GetEnumerator();
        while (sfnen.MoveNext())
        {
          SFNode sfn = (SFNode)sfnen.Current;
          OnNode(sfn);
        }
        return;
      }
      else if (sfnode.VrmlDatatype == VrmlDef.Anchor)
      {
        Anchor anch = (Anchor)sfnode;
        System.Collections.IEnumerator sfnen = anch.children.nodelist.GetEnumerator();
        while (sfnen.MoveNext())
        {
          SFNode sfn = (SFNode)sfnen.Current;
          OnNode(sfn);
        }
        return;
      }
      else if (sfnode.VrmlDatatype == VrmlDef.Billboard)
      {
        Billboard blb = (Billboard)sfnode;
        System.Collections.IEnumerator sfnen = blb.children.nodelist.GetEnumerator();
        while (sfnen.MoveNext())
        {
          SFNode sfn = (SFNode)sfnen.Current;
          OnNode(sfn);
        }
        return;
      }
      else if (sfnode.VrmlDatatype == VrmlDef.Shape)
      {
        // Only the appearance is followed; no other field of the shape is visited.
        Shape shp = (Shape)sfnode;
        OnNode(shp.appearance);
      }
      else if (sfnode.VrmlDatatype == VrmlDef.Appearance)
      {
        Appearance app = (Appearance)sfnode;
        // Only the texture of an appearance is followed.
        OnNode(app.texture);
      }
      else if (sfnode.VrmlDatatype == VrmlDef.ImageTexture)
      {
        ImageTexture im = (ImageTexture)sfnode;
        if (im.url.sfstringlist.Count > 0)
        {
          string t = im.url.sfstringlist[0];
        }
      }
      else if (sfnode.VrmlDatatype == VrmlDef.Inline)
      {
        Inline il = (Inline)sfnode;
        // ReadImplementation is called the first time an unread Inline is reached, so a walk can
        // change the Inline's state before its nodes are visited.
        if (!il.IsReadImplementation)
          il.ReadImplementation();
       
        foreach (SFNode implNode in il.implementation)
        {
          OnNode(implNode);
        }
      }
      return;
    }
    catch (Exception e) { ErrorView.Exemplar.AddError("Traverser.OnNode", e.ToString()); }

  }
}
}
