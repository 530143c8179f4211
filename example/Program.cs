/*
 * With a second argument, prints the agentura and cisvyk rows of that database, then each poukaz
 * followed by its poukazvyk rows in porcislo order. Afterwards it opens a window whose picture
 * control loads args[0], so at least one argument is always needed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DPX;
using jamb.CustomControls;
using WindowsControlLibrary2;

/// <summary>
/// Example.exe IMAGE [DATABASE]: prints the database's rows, then shows a form holding the date
/// picker control and the picture control showing IMAGE.
/// </summary>
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        if (args.Length > 1)
        {
            using (DataClasses1DataContext db = new DataClasses1DataContext(EindikaceDb.Open(args[1])))
            {
                foreach (agentura a in db.agenturas)
                    Console.WriteLine("agentura {0} {1}", a.idAgentury, a.nazev);
                foreach (cisvyk c in db.cisvyks)
                    Console.WriteLine("cisvyk {0} {1}", c.vkod, c.nazev);
                // ToList reads every poukaz row before the loop starts, so each inner poukazvyk
                // query runs after the outer read on the shared connection has finished.
                foreach (poukaz p in db.poukazs.ToList())
                {
                    Console.WriteLine("poukaz {0}", p.idPoukazu);
                    foreach (poukazvyk v in db.poukazvyks.Where(v => v.idPoukazu == p.idPoukazu).OrderBy(v => v.porcislo))
                        Console.WriteLine("  {0} {1} {2} {3}", v.porcislo, v.vkod, v.nazev, v.frekvence);
                }
            }
        }
        Form form = new Form { Text = "Example", ClientSize = new Size(420, 340) };
        // Starting at y 30 leaves the top strip free for UserControl1, which sits at the form's
        // origin.
        UCPictureBox picture = new UCPictureBox { Location = new Point(0, 30), Size = new Size(420, 310) };
        form.Controls.Add(new UserControl1());
        form.Controls.Add(picture);
        picture.Picture = args[0];
        Application.Run(form);
    }
}
