using System;
using System.Collections.Generic;


namespace Gardanor.EPluginLib
{
    public interface ITagPoolGui : ITagElementGui, ITagPool
    {
        //  since we get now additional entries from all pools, we need to catch and guide the following events
        void MenuEntrySelected(String entryName);

        String[] ExtraMenuEntries {get ;}


        // since all treenodes copy their icons from the pools direct pool list, we need an API to deliver this infos 
        void SetIcons(Dictionary<String, int> treeViewIcons);



    }
}
