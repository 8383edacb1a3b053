/*
 * Result holders for project and Office imports: file name lists, plus toolbar button states for
 * projects.
 */
using System;
using System.Collections.Generic;

namespace DataStruct
{
    public class ProjectResultInfo
    {
        public List<String> LSFiles;
        public List<PRMenuToolBar> ResultMenuToolBar;  //返回工具按钮的状态
    }

    public class ImportOfficeResultInfo
    {
        public List<String> LSFiles;
    }
}
