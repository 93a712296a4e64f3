/*
 * Checks two application paths with real instances. A multipart barcode is turned into a text
 * object and back into data. Application events reach their subscribers until each ticket is
 * unsubscribed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DYMO.Application.AllPlatforms.Events;
using DYMO.Application.AllPlatforms.Helpers;
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;
using Xunit;
using static LabelEditor.Tests.OpenedLabel;

namespace LabelEditor.Tests
{
    public class ApplicationJobTests
    {
        [Fact]
        public void ABarcodeBecomesATextObjectWithASpanPerPartAndTheSpansGoBackToData()
        {
            MultiDataString data = new MultiDataString();
            data.Items.Add(new DataString("SKU-"));
            data.AddMapping("Number");
            // Items[1] is the MappableDataString that AddMapping appended; setting its Text gives
            // the column a current value of "42".
            data.Items[1].Text = "42";
            BarcodeObject barcode = new BarcodeObject { Data = data };

            ITextObject text = BarcodeToTextHelper.CreateTextObjectFromBarcode(barcode);

            Assert.Equal(ETextFitMode.ScaleToFit, text.FitMode);
            TextSpan[] spans = text.FormattedText.AllTextSpans.ToArray();
            Assert.Equal(new[] { "SKU-", "42" }, spans.Select(s => s.Text));
            // The plain part yields an ordinary span, and the mapped part a DataMappingTextSpan
            // that keeps the column name.
            Assert.IsNotType<DataMappingTextSpan>(spans[0]);
            Assert.Equal("Number", Assert.IsType<DataMappingTextSpan>(spans[1]).ColumnName);
            // Each span carries its own font object.
            Assert.NotSame(spans[0].Font, spans[1].Font);

            // Converting back restores the parts in order, with the mapping again a
            // MappableDataString.
            MultiDataString back = Assert.IsType<MultiDataString>(BarcodeToTextHelper.DataStringFromFormattedText(text.FormattedText));
            Assert.Equal("SKU-", Assert.IsType<DataString>(back.Items[0]).Text);
            Assert.Equal("Number", Assert.IsType<MappableDataString>(back.Items[1]).ColumnName);

            // A single plain DataString gives one span holding its text.
            ITextObject plain = BarcodeToTextHelper.CreateTextObjectFromDataString(new DataString("12345"));
            Assert.Equal(new[] { "12345" }, plain.FormattedText.AllTextSpans.Select(s => s.Text));
            Assert.NotSame(text, plain);
        }

        [Fact]
        public void ApplicationSignalsArePublishedAndReceivedUntilUnsubscribed()
        {
            IDYMOEventService events = Service<IDYMOEventService>();
            List<string> received = new List<string>();
            // Subscribe hands back a ticket that Unsubscribe later takes.
            object clearTicket = events.GetEvent<ClearAuthTokensEvent>().Subscribe(p => received.Add("clear auth tokens"));
            object clipboardTicket = events.GetEvent<ClipboardChangedEvent>().Subscribe(p => received.Add("clipboard " + p));
            object addMenuTicket = events.GetEvent<StartWithAddMenuEvent>().Subscribe(p => received.Add("add menu " + p));
            // This subscriber invokes the delegate it receives, so the published action does the
            // recording itself.
            object textEditTicket = events.GetEvent<StartWithTextEditEvent>().Subscribe(action => action());

            events.GetEvent<ClearAuthTokensEvent>().Publish(null);
            events.GetEvent<ClipboardChangedEvent>().Publish("copied");
            events.GetEvent<StartWithAddMenuEvent>().Publish(true);
            events.GetEvent<StartWithTextEditEvent>().Publish(() => received.Add("text edit started"));
            events.GetEvent<ClearAuthTokensEvent>().Unsubscribe(clearTicket);
            // This is published after unsubscribing, so "clear auth tokens" is recorded only once.
            events.GetEvent<ClearAuthTokensEvent>().Publish(null);

            // The bool payload concatenates as "True".
            Assert.Equal(new[] { "clear auth tokens", "clipboard copied", "add menu True", "text edit started" }, received);
            // The remaining tickets are released because the event service is shared and keeps
            // subscriptions across tests.
            events.GetEvent<ClipboardChangedEvent>().Unsubscribe(clipboardTicket);
            events.GetEvent<StartWithAddMenuEvent>().Unsubscribe(addMenuTicket);
            events.GetEvent<StartWithTextEditEvent>().Unsubscribe(textEditTicket);
        }
    }
}
